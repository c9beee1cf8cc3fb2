/*
 * Presents an untyped list of internal session records as a typed list of ODataSchemaAssociation
 * objects. The list stores only what Unwrap produces, and Wrap turns a stored record back into an
 * ODataSchemaAssociation each time one is read, indexed, enumerated or copied out. A read-only
 * flag, fixed at construction, makes every mutating member throw NotSupportedException.
 * ODataSchemaEntity separately wraps a schema entity record. It exposes three strings from that
 * record and passes property-grid hints through to it.
 */
namespace nsoftware.BribeNex {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;

  public sealed class ODataSchemaAssociationList : ICloneable, System.Collections.Generic.IList<ODataSchemaAssociation>, IList {
    /// <summary>
    /// The list reference is kept as given, not copied, so changes made through the caller's
    /// reference and through this wrapper are visible in both.
    /// </summary>
    internal ODataSchemaAssociationList(IList list, bool readOnly) { this.items = list; this.readOnly = readOnly; }

    public void Add(ODataSchemaAssociation value) { if (readOnly) throw new NotSupportedException("Collection is read-only."); items.Add(Unwrap(value)); }

    public bool Contains(ODataSchemaAssociation value) { return items.Contains(Unwrap(value)); }

    public int IndexOf(ODataSchemaAssociation value) { return items.IndexOf(Unwrap(value)); }

    public void Insert(int index, ODataSchemaAssociation value) { if (readOnly) throw new NotSupportedException("Collection is read-only."); items.Insert(index, Unwrap(value)); }

    /// <summary>
    /// Contains is checked before removing so the method can report whether a matching element was
    /// present, since the untyped Remove returns nothing.
    /// </summary>
    public bool Remove(ODataSchemaAssociation value) { if (readOnly) throw new NotSupportedException("Collection is read-only."); bool bf = items.Contains(Unwrap(value)); 
      items.Remove(Unwrap(value));
      return bf;
    }

    /// <summary>
    /// Copying stops when the array is full instead of throwing: five items copied into a length-4
    /// array at index 2 fill only slots 2 and 3. Items from GetEnumerator are already wrapped, and
    /// Wrap passes them through unchanged.
    /// </summary>
    public void CopyTo(ODataSchemaAssociation[] array, int index) {
      IEnumerator enumerator = GetEnumerator();
      while (enumerator.MoveNext() && index<array.Length)
        array.SetValue(Wrap(enumerator.Current), index++);
    }

    public System.Collections.Generic.IEnumerator<ODataSchemaAssociation> GetEnumerator() { 
      return new ODataSchemaAssociationEnumerator(items.GetEnumerator(), new FileTransfer.ItemWrapper(HelperWrap)); 
    }

    /// <summary>
    /// An element that is already an ODataSchemaAssociation is returned as is, so wrapping twice is
    /// harmless. Any other element is cast to SessionRecord and throws InvalidCastException if it
    /// is not one.
    /// </summary>
    private static object HelperWrap(object o) {
      if (o is ODataSchemaAssociation) return o;
      return new ODataSchemaAssociation((FileTransfer.SessionRecord)o);
    }

    /// <summary>
    /// This mirrors HelperWrap: a raw record passes through, and anything else must be an
    /// ODataSchemaAssociation or the cast throws.
    /// </summary>
    private static object HelperUnwrap(object o) {
      if (o is FileTransfer.SessionRecord) return o;
      return ((ODataSchemaAssociation)o).Unwrap();
    }

    /// <summary>
    /// Null is checked before the helper so that null entries can be stored and read back as null.
    /// </summary>
    private object Wrap(object o) {
      return (o == null)? null : HelperWrap(o);
    }

    private object Unwrap(object o) {
      return (o == null)? null : HelperUnwrap(o);
    }

    public int Count { get {
        return items.Count;
    } }

    public bool IsSynchronized { get { 
        return items.IsSynchronized;
    } }

    public object SyncRoot { get {
        return items.SyncRoot;
    } }

    /// <summary>
    /// Each entry is cloned so the two lists never share records. Because it goes through Add, a
    /// read-only target throws on the first entry.
    /// </summary>
    public void AddRange(ODataSchemaAssociationList coll) {
      foreach (ODataSchemaAssociation entry in coll)
        Add((ODataSchemaAssociation)entry.Clone());
    }

    public void Clear() { if (readOnly) throw new NotSupportedException("Collection is read-only."); items.Clear(); }

    public bool IsFixedSize { get { 
        return items.IsFixedSize;
    } }

    public bool IsReadOnly { get {
        return readOnly;
    } }

    public void RemoveAt(int index) { if (readOnly) throw new NotSupportedException("Collection is read-only."); items.RemoveAt(index); }

    /// <summary>
    /// When the stored element is a record, each read builds a new wrapper, so two reads of one
    /// index need not return the same object.
    /// </summary>
    public ODataSchemaAssociation this[int index] { get { return (ODataSchemaAssociation) Wrap(items[index]); }
      set { if (readOnly) throw new NotSupportedException("Collection is read-only."); items[index] = Unwrap(value); }
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return new FileTransfer.WrappingEnumerator(items.GetEnumerator(), new FileTransfer.ItemWrapper(HelperWrap));
    }

    public int Add(object value) { if (readOnly) throw new NotSupportedException("Collection is read-only."); return items.Add(Unwrap(value));
    }

    public bool Contains(object value) { return items.Contains(Unwrap(value));
    }

    public int IndexOf(object value) { return items.IndexOf(Unwrap(value));
    }

    public void Insert(int index, object value) { if (readOnly) throw new NotSupportedException("Collection is read-only."); items.Insert(index, Unwrap(value));
    }

    object IList.this[int index] { get { return Wrap(items[index]); }
      set { if (readOnly) throw new NotSupportedException("Collection is read-only."); items[index] = Unwrap(value); }
    }

    public void Remove(object value) { if (readOnly) throw new NotSupportedException("Collection is read-only."); items.Remove(Unwrap(value));
    }

    /// <summary>
    /// This copies the raw items, wrapping each one, and stops at the end of the array just as the
    /// typed CopyTo does.
    /// </summary>
    public void CopyTo(System.Array array, int index) {
      IEnumerator enumerator = items.GetEnumerator();
      while (enumerator.MoveNext() && index<array.Length)
        array.SetValue(Wrap(enumerator.Current), index++);
    }

    /// <summary>
    /// Every element is cloned and then unwrapped to its record, so the copy shares no records with
    /// this list. Filling the new list directly skips the read-only check, and the copy keeps this
    /// list's flag.
    /// </summary>
    public object Clone() {
      FileTransfer.ExtendedArrayList list = new FileTransfer.ExtendedArrayList();
      for (int i = 0; i<Count; i++) list.Add(this[i] == null ? null : Unwrap(this[i].Clone()));
      return new ODataSchemaAssociationList(list, readOnly);
    }

    IList items;
    bool readOnly;

  }

  /// <summary>
  /// Elements are wrapped lazily, only when Current is read, using the wrapper delegate supplied by
  /// the list.
  /// </summary>
  public class ODataSchemaAssociationEnumerator : IEnumerator<ODataSchemaAssociation> {
    internal ODataSchemaAssociationEnumerator(IEnumerator enumerator, FileTransfer.ItemWrapper wrap) { this.inner = enumerator; this.wrap = wrap; }

    protected object WrapHelper(object o) { return (o == null)? null : wrap(o); }

    public ODataSchemaAssociation Current { get { return (ODataSchemaAssociation) WrapHelper(inner.Current); } }

    object IEnumerator.Current { get { return WrapHelper(inner.Current); } }

    public bool MoveNext() { return inner.MoveNext();
    }

    public void Reset() { inner.Reset();
    }

    /// <summary>
    /// Dropping the inner enumerator means MoveNext, Reset or Current called after Dispose will
    /// fail.
    /// </summary>
    public void Dispose() { inner = null; 
    }

    IEnumerator inner;
    FileTransfer.ItemWrapper wrap;

  }

  /// <summary>
  /// ExpandableObjectConverter lets a property grid expand this object and show its properties.
  /// </summary>
  [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
  public class ODataSchemaEntity : IDisposable, ICloneable, FileTransfer.IDescriptiveProps {
    public ODataSchemaEntity() {
      this.record = new FileTransfer.SchemaEntityRecord();
    }

    internal ODataSchemaEntity(FileTransfer.SchemaEntityRecord manager) {
      this.record = manager;
    }

    internal FileTransfer.SchemaEntityRecord Unwrap() { return record; }

    [System.ComponentModel.DefaultValue("")]
    public string Description { get {
        // Internal protocol errors are rethrown as BribeNexException so callers catch only the
        // library's own exception type.
        try { return record.GetLabel(); }
        catch(FileTransfer.ProtocolException e) {throw new BribeNexException(e);}
    } }

    [System.ComponentModel.DefaultValue("")]
    public string Name { get {
        try { return record.GetSource(); }
        catch(FileTransfer.ProtocolException e) {throw new BribeNexException(e);}
    } }

    /// <summary>
    /// The properties do not map to the record's getters by name: Summary reads GetDescription,
    /// while Description reads GetLabel.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    public string Summary { get {
        try { return record.GetDescription(); }
        catch(FileTransfer.ProtocolException e) {throw new BribeNexException(e);}
    } }

    /// <summary>
    /// The record is disposed only if it implements IDisposable, but it is nulled either way. Any
    /// property access or Clone after Dispose then fails.
    /// </summary>
    public void Dispose() {
      if (record != null && (object)record is IDisposable) ((IDisposable)(object)record).Dispose();
      record = null;
    }

    public object Clone() {
      // The copy gets its own cloned record, so disposing one entity does not affect the other.
      return new ODataSchemaEntity((FileTransfer.SchemaEntityRecord) record.Clone());
    }

    ///   <summary>
    ///   This method is used to support PropertyGrid descriptions for this object type.
    ///   This method is not intended to be used directly.
    ///   </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      // A record without property descriptions yields an empty array rather than null.
      if ((object)record is FileTransfer.IDescriptiveProps) return ((FileTransfer.IDescriptiveProps)(object)record).GetDescriptiveProps();
      return new string[] { };
    }

    ///   <summary>
    ///   This method is used to support PropertyGrid serialization for this object type.
    ///   This method is not intended to be used directly.
    ///   </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      // If the record does not implement the interface, the entity reports that nothing needs
      // serializing.
      if ((object)record is FileTransfer.IDescriptiveProps) return ((FileTransfer.IDescriptiveProps)(object)record).GetShouldSerialize();
      return false;
    }

    FileTransfer.SchemaEntityRecord record;

  } // class
} // namespace
