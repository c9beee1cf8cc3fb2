namespace nsoftware.BribeNex {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Security.Permissions;

  /// <summary>
  /// Wraps a list of inner entry records so callers see XMLAttribute objects. Writes unwrap on the
  /// way in and reads wrap on the way out, so the inner list holds entry records or nulls and is
  /// shared, not copied, with whoever passed it in.
  /// </summary>
  public sealed class XMLAttributeList
     : ICloneable, IList<nsoftware.BribeNex.XMLAttribute>, IList {

    private System.Collections.IList list;
    private bool readOnly;

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal XMLAttributeList(System.Collections.IList list, bool readOnly) {
      this.list = list;
      this.readOnly = readOnly;
    }


    public void Add (nsoftware.BribeNex.XMLAttribute value) {
      if (readOnly) {
        throw new System.NotSupportedException(StringTable.StringTable.Get(284716));
      }
      list.Add(UnwrapOrNull(value));
    }

    public bool Contains (nsoftware.BribeNex.XMLAttribute value) {
      return list.Contains(UnwrapOrNull(value));
    }

    public int IndexOf (nsoftware.BribeNex.XMLAttribute value) {
      return list.IndexOf(UnwrapOrNull(value));
    }

    public void Insert (int index, nsoftware.BribeNex.XMLAttribute value) {
      if (readOnly) {
        throw new System.NotSupportedException(StringTable.StringTable.Get(284716));
      }
      list.Insert(index, UnwrapOrNull(value));
    }

    public bool Remove (nsoftware.BribeNex.XMLAttribute value) {
      if (readOnly) {
        throw new System.NotSupportedException(StringTable.StringTable.Get(284716));
      }
      // The original-contains result is taken before removal so the return value reports whether
      // anything was there. It is checked against the unwrapped entry, the same form the inner
      // list holds.
      bool origContains = list.Contains(UnwrapOrNull(value));
      list.Remove(UnwrapOrNull(value));
      return origContains;
    }

    public void CopyTo(nsoftware.BribeNex.XMLAttribute[] array, int index) {
      IEnumerator _e = GetEnumerator();
      // Stops at the end of the array instead of throwing, so a short array gets only as many
      // items as fit and the rest are silently dropped. Starting at index 2 of a 5-slot array
      // copies at most 3 items.
      while (_e.MoveNext() && index < array.Length)
        array.SetValue(WrapOrNull(_e.Current), index++);
    }

    public IEnumerator<nsoftware.BribeNex.XMLAttribute> GetEnumerator() {
      // The typed enumerator wraps each entry lazily as Current is read, so each read yields a new
      // XMLAttribute around the same entry.
      return new nsoftware.BribeNex.XMLAttributeEnumerator(list.GetEnumerator(), new FileTransfer.ItemWrapper(WrapObject));
    }

    public int Add (object value) {
      if (readOnly) {
        throw new System.NotSupportedException(StringTable.StringTable.Get(284716));
      }
      return list.Add(UnwrapOrNull(value));
    }

    public bool Contains(object value) {
      return list.Contains(UnwrapOrNull(value));
    }

    public int IndexOf (object value) {
      return list.IndexOf(UnwrapOrNull(value));
    }

    public void Insert (int index, object value) {
      if (readOnly) {
        throw new System.NotSupportedException(StringTable.StringTable.Get(284716));
      }
      list.Insert(index, UnwrapOrNull(value));
    }

    object IList.this [int index] {
      get {
        object temp = list[index];
        return WrapOrNull(temp);
      }
      set {
        if (readOnly) {
          throw new System.NotSupportedException(StringTable.StringTable.Get(284716));
        }
        list[index] = UnwrapOrNull(value);
      }
    }

    public void Remove(object value) {
      if (readOnly) {
        throw new System.NotSupportedException(StringTable.StringTable.Get(284716));
      }
      list.Remove(UnwrapOrNull(value));
    }

    public void CopyTo(System.Array array, int index) {
      IEnumerator _e = list.GetEnumerator();
      // Like the typed CopyTo, this truncates at the array's end rather than throwing.
      while (_e.MoveNext() && index < array.Length)
        array.SetValue(WrapOrNull(_e.Current), index++);
    }

    /// <summary>
    /// Already-wrapped values pass through unchanged; anything else must be an entry record, or the
    /// cast throws InvalidCastException.
    /// </summary>
    private static object WrapObject(object obj) {
      if (obj is nsoftware.BribeNex.XMLAttribute) {
        return obj;
      }
      return new nsoftware.BribeNex.XMLAttribute((FileTransfer.EntryRecord) obj);
    }



    /// <summary>
    /// Entry records pass through unchanged, so callers may hand in either form. Any other type
    /// that is not an XMLAttribute makes the cast throw.
    /// </summary>
    private static object UnwrapObject(object obj) {
      if (obj is FileTransfer.EntryRecord) {
        return obj;
      }
      return ((nsoftware.BribeNex.XMLAttribute) obj).Unwrap();
    }


    /// <summary>
    /// Null maps to null in both directions, so null slots survive a round trip through the list.
    /// </summary>
    private object WrapOrNull(object obj) {
      object ret = ((obj != null) ? (object) WrapObject(obj) : null);
      return ret;
    }

    private object UnwrapOrNull(object obj) {
      object ret = ((obj != null) ? (object) UnwrapObject(obj) : null);
      return ret;
    }

    /// <summary>Gets the number of XMLAttributes in the collection.</summary>
    /// <remarks>Gets the number of XMLAttributes in the collection.</remarks>
    public int Count { get { return list.Count; } }

    /// <summary>Gets a value indicating if the XMLAttributeList is synchronized.</summary>
    /// <remarks>Gets a value indicating if the XMLAttributeList is synchronized.</remarks>
    public bool IsSynchronized { get { return list.IsSynchronized; } }

    /// <summary>Gets an object that can be used to synchronize access to the XMLAttributeList.</summary>
    /// <remarks>Gets an object that can be used to synchronize access to the XMLAttributeList.</remarks>
    public object SyncRoot { get { return list.SyncRoot; } }

    /// <summary>
    /// Add multiple XMLAttributes to the XMLAttributeList.
    /// If readOnly is set to True, this method will throw an exception.
    /// </summary>
    /// <remarks>
    /// Add multiple XMLAttributes to the XMLAttributeList.
    /// If readOnly is set to True, this method will throw an exception.
    /// </remarks>
    /// <param name="coll">XMLAttribute to be added.</param>
    public void AddRange(XMLAttributeList coll) {
      // Each attribute is cloned before adding, so the two lists never share entries. Add enforces
      // the read-only check, so on a read-only list the first item throws and nothing is added. If
      // both lists are the same writable list, the enumerator sees its own additions.
      foreach (XMLAttribute e1 in coll) {
        Add((XMLAttribute) e1.Clone());
      }
    }

    /// <summary>
    /// Clears all XMLAttribute in the XMLAttributeList.
    /// If readOnly is set to True, this method will throw an exception.
    /// </summary>
    /// <remarks>
    /// Clears all XMLAttribute in the XMLAttributeList.
    /// If readOnly is set to True, this method will throw an exception.
    /// </remarks>
    public void Clear() {
      if (readOnly) {
        throw new System.NotSupportedException(StringTable.StringTable.Get(284716));
      }
      list.Clear();
    }

    /// <summary>Gets a value indicating whether the XMLAttributeList is a fixed size.</summary>
    /// <remarks>Gets a value indicating whether the XMLAttributeList is a fixed size.</remarks>
    public bool IsFixedSize { get { return list.IsFixedSize; } }

    /// <summary>Gets a value indicating whether the XMLAttributeList is read-only.</summary>
    /// <remarks>Gets a value indicating whether the XMLAttributeList is read-only.</remarks>
    public bool IsReadOnly { get { return readOnly; } }

    /// <summary>
    /// Removes the XMLAttribute at the specified index.
    /// If readOnly is set to True, this method will throw an exception.
    /// </summary>
    /// <remarks>
    /// Removes the XMLAttribute at the specified index.
    /// If readOnly is set to True, this method will throw an exception.
    /// </remarks>
    /// <param name="index">Index of the XMLAttribute to be removed.</param>
    public void RemoveAt(int index) {
      if (readOnly) {
        throw new System.NotSupportedException(StringTable.StringTable.Get(284716));
      }
      list.RemoveAt(index);
    }

    /// <summary>
    /// Gets or sets an XMLAttribute at the specified index.
    /// If readOnly is set to True, setting will throw an exception.
    /// </summary>
    /// <remarks>
    /// Gets or sets an XMLAttribute at the specified index.
    /// If readOnly is set to True, setting will throw an exception.
    /// </remarks>
    /// <param name="index">Index of the XMLAttribute.</param>
    /// <returns>XMLAttribute in the specified index.</returns>
    public XMLAttribute this[int index] {
      get {
        // The cast succeeds because WrapObject only ever returns an XMLAttribute, or null for a
        // null slot.
        return (XMLAttribute) WrapOrNull(list[index]);
      }
      set {
        if (readOnly) {
          throw new System.NotSupportedException(StringTable.StringTable.Get(284716));
        }
        list[index] = UnwrapOrNull(value);
      }
    }

    IEnumerator IEnumerable.GetEnumerator() {
      // The untyped enumerator applies the same wrapping as the typed one.
      return new FileTransfer.WrappingEnumerator(list.GetEnumerator(), new FileTransfer.ItemWrapper(WrapObject));
    }

    /// <summary>
    /// Returns a deep copy of the XMLAttributeList.
    /// </summary>
    /// <remarks>
    /// Returns a deep copy of the XMLAttributeList.
    /// </remarks>
    /// <returns>Copy of the XMLAttributeList.</returns>
    public object Clone() {
      FileTransfer.ExtendedArrayList temp = new FileTransfer.ExtendedArrayList();
      // Each element is cloned through the indexer and unwrapped, so the copy holds its own entry
      // records, as this list does; a null slot stays null. The copy keeps this list's read-only
      // flag.
      for (int _i = 0; _i < this.Count; ++_i) {
        temp.Add(this[_i] == null ? null : UnwrapOrNull(this[_i].Clone()));
      }
      return new XMLAttributeList(temp, this.readOnly);
    }
  }

  /// <summary>
  /// Adapts an untyped enumerator, applying the wrap delegate to each non-null Current.
  /// </summary>
  public class XMLAttributeEnumerator
     : IEnumerator<nsoftware.BribeNex.XMLAttribute>, IEnumerator {

    private IEnumerator enumerator;
    private FileTransfer.ItemWrapper wrap;

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal XMLAttributeEnumerator(IEnumerator enumerator, FileTransfer.ItemWrapper wrap) {
      this.enumerator = enumerator;
      this.wrap = wrap;
    }


    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected object WrapHelper(object o) {
      // Null items are returned as null without calling the delegate.
      return ((o != null) ? (object) this.wrap(o) : null);
    }

    public nsoftware.BribeNex.XMLAttribute Current { get { return (nsoftware.BribeNex.XMLAttribute) WrapHelper(enumerator.Current); } }
    object IEnumerator.Current { get { return WrapHelper(this.enumerator.Current); } }

    public bool MoveNext() {
      return enumerator.MoveNext();
    }

    public void Reset() {
      enumerator.Reset();
    }

    public void Dispose() {
      // After Dispose the inner enumerator is dropped, so any later MoveNext, Reset or Current
      // throws NullReferenceException.
      this.enumerator = null;
    }
  }

  /// <summary>XML Element represents an element within XML Document.</summary>
  /// <remarks>
  /// XML Element represents an element within XML Document.
  /// 
  /// </remarks>
  [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
  public class XMLElement
     : ICloneable, IDisposable, FileTransfer.IDescriptiveProps {

    /// <summary>
    /// The inner node behind this element. It is null after Dispose, and then every property getter
    /// and Clone throws NullReferenceException.
    /// </summary>
    private FileTransfer.RouteNode node;

    /// <summary>Creates a new instance of XMLElement.</summary>
    /// <remarks>Creates a new instance of XMLElement.</remarks>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public XMLElement() {
      this.node = new FileTransfer.RouteNode();
    }

    /// <summary>
    /// Wraps an existing node without copying it, so changes made through either side are visible
    /// to both.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal XMLElement(FileTransfer.RouteNode obj) {
      this.node = obj;
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal FileTransfer.RouteNode Unwrap() {
      return node;
    }

    /// <summary>Name of the element.</summary>
    /// <remarks>Name of the element.</remarks>
    [System.ComponentModel.DefaultValue("")]
    public string Name {
      get {
        try {
          string ret = node.GetFullPath();
          return ret;
        } catch (FileTransfer.ProtocolException e) {
          // Inner protocol errors are rethrown as BribeNexException, so callers only need to catch
          // the public exception type. The other getters follow the same pattern.
          throw new BribeNexException(e);
        }
      }
    }

    /// <summary>Namespace of the element.</summary>
    /// <remarks>XML Namespace</remarks>
    [System.ComponentModel.DefaultValue("")]
    public string Namespace {
      get {
        try {
          string ret = node.GetRoot();
          return ret;
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
    }

    /// <summary>Prefix of the element.</summary>
    /// <remarks>Prefix of the namespace.</remarks>
    [System.ComponentModel.DefaultValue("")]
    public string Prefix {
      get {
        try {
          string ret = node.GetPrefix();
          return ret;
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
    }

    /// <summary>The element's text content.</summary>
    /// <remarks>The element's text content.</remarks>
    [System.ComponentModel.DefaultValue("")]
    public string XText {
      get {
        try {
          string ret = node.GetBufferText();
          return ret;
        } catch (FileTransfer.ProtocolException e) {
          throw new BribeNexException(e);
        }
      }
    }

    /// <summary>Disposes the object.</summary>
    /// <remarks>Disposes the object.</remarks>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Dispose() {
      // The node is disposed only if it implements IDisposable. The field is cleared either way,
      // so a second Dispose call does nothing.
      if (this.node != null && this.node is IDisposable) {
        ((IDisposable)this.node).Dispose();
      }
      this.node = null;
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public object Clone() {
      // Clones the node, so the new element does not share inner state with this one.
      return new XMLElement((FileTransfer.RouteNode) this.node.Clone());
    }

    /// <summary>Gets List of Descriptive Properties</summary>
    /// <remarks>Gets List of Descriptive Properties</remarks>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      // A node without descriptive properties yields an empty array rather than null, so callers
      // can iterate the result without a null check.
      if (this.node is FileTransfer.IDescriptiveProps) {
        return ((FileTransfer.IDescriptiveProps)this.node).GetDescriptiveProps();
      }
      else {
        return new string[] {};
      }
    }

    /// <summary>Determines whether serialization support created object should be serialized if no properties exposed.</summary>
    /// <remarks>Determines whether serialization support created object should be serialized if no properties exposed.</remarks>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      // Without descriptive properties the element reports that it should not be serialized.
      if (this.node is FileTransfer.IDescriptiveProps) {
        return ((FileTransfer.IDescriptiveProps)this.node).GetShouldSerialize();
      }
      else {
        return false;
      }
    }
  }

}
