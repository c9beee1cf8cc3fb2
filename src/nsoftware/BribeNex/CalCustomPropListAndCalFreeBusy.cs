/*
 * Presents an untyped backing list of FileTransfer.TextTriple items as a typed list of
 * CalCustomProp, and a FileTransfer.StringPair as a CalFreeBusy with two read-only strings. Every
 * write passes the value through Unwrap before it reaches the backing list, and every read, index
 * or enumeration passes the stored item through Wrap. CalCustomPropEnumerator applies that same
 * Wrap to each element as it is read. Each mutating member checks the read-only flag before
 * touching the backing list.
 */
namespace nsoftware.BribeNex {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;

  public sealed class CalCustomPropList : ICloneable, IList<CalCustomProp>, IList {

    /// <summary>
    /// Stored by reference in the constructor, not copied, so changes made through any other holder
    /// of this list show up here and the reverse.
    /// </summary>
    private IList m_backing = null;
    /// <summary>
    /// Set once at construction and carried over by Clone. It blocks only the mutating members;
    /// reads, Contains and IndexOf still work.
    /// </summary>
    private bool m_readOnly = false;

    internal CalCustomPropList(IList list, bool readOnly) {
      m_backing = list;
      m_readOnly = readOnly;
    }

    public void Add(CalCustomProp value) {
      if (m_readOnly) {
        throw new NotSupportedException("The collection is read-only.");
      }
      m_backing.Add(Unwrap(value));
    }

    /// <summary>
    /// Each item is cloned before it is added, so the two lists never share item objects. Because
    /// this goes through Add, a read-only target throws on the first item.
    /// </summary>
    public void AddRange(CalCustomPropList coll) {
      foreach (CalCustomProp item in coll) {
        this.Add((CalCustomProp)item.Clone());
      }
    }

    public void Clear() {
      if (m_readOnly) {
        throw new NotSupportedException("The collection is read-only.");
      }
      m_backing.Clear();
    }

    public bool IsFixedSize {
      get { return m_backing.IsFixedSize; }
    }

    public bool IsReadOnly {
      get { return m_readOnly; }
    }

    public void RemoveAt(int index) {
      if (m_readOnly) {
        throw new NotSupportedException("The collection is read-only.");
      }
      m_backing.RemoveAt(index);
    }

    public CalCustomProp this[int index] {
      // A stored TextTriple gets a new CalCustomProp on every read, so two reads of the same index
      // return different wrapper objects.
      get { return (CalCustomProp)Wrap(m_backing[index]); }
      set {
        if (m_readOnly) {
          throw new NotSupportedException("The collection is read-only.");
        }
        m_backing[index] = Unwrap(value);
      }
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return new FileTransfer.WrappingEnumerator(m_backing.GetEnumerator(), new FileTransfer.ItemWrapper(CalCustomPropList.Wrap));
    }

    /// <summary>
    /// Builds a new backing list holding a clone of each element, with null entries kept as null.
    /// The read-only flag is copied, so a clone of a read-only list is read-only too.
    /// </summary>
    public object Clone() {
      FileTransfer.ExtendedArrayList newlist = new FileTransfer.ExtendedArrayList();
      for(int i=0;i<Count;i++) {
        newlist.Add(this[i] == null ? null : Unwrap(this[i].Clone()));
      }
      return new CalCustomPropList(newlist, m_readOnly);
    }

    public IEnumerator<CalCustomProp> GetEnumerator() {
      return new CalCustomPropEnumerator(m_backing.GetEnumerator(), new FileTransfer.ItemWrapper(CalCustomPropList.Wrap));
    }

    public int Add(object value) {
      if (m_readOnly) {
        throw new NotSupportedException("The collection is read-only.");
      }
      return m_backing.Add(Unwrap(value));
    }

    public bool Contains(CalCustomProp value) {
      return m_backing.Contains(Unwrap(value));
    }

    public bool Contains(object value) {
      return m_backing.Contains(Unwrap(value));
    }

    public int IndexOf(CalCustomProp value) {
      return m_backing.IndexOf(Unwrap(value));
    }

    public int IndexOf(object value) {
      return m_backing.IndexOf(Unwrap(value));
    }

    public void Insert(int index, CalCustomProp value) {
      if (m_readOnly) {
        throw new NotSupportedException("The collection is read-only.");
      }
      m_backing.Insert(index, Unwrap(value));
    }

    public void Insert(int index, object value) {
      if (m_readOnly) {
        throw new NotSupportedException("The collection is read-only.");
      }
      m_backing.Insert(index, Unwrap(value));
    }

    object IList.this[int index] {
      get { return Wrap(m_backing[index]); }
      set {
        if (m_readOnly) {
          throw new NotSupportedException("The collection is read-only.");
        }
        m_backing[index] = Unwrap(value);
      }
    }

    /// <summary>
    /// IList.Remove returns nothing, so Contains is checked first to report whether the value was
    /// there before removal.
    /// </summary>
    public bool Remove(CalCustomProp value) {
      if (m_readOnly) {
        throw new NotSupportedException("The collection is read-only.");
      }
      bool ret = m_backing.Contains(Unwrap(value));
      m_backing.Remove(Unwrap(value));
      return ret;
    }

    public void Remove(object value) {
      if (m_readOnly) {
        throw new NotSupportedException("The collection is read-only.");
      }
      m_backing.Remove(Unwrap(value));
    }

    public int Count {
      get { return m_backing.Count; }
    }

    /// <summary>
    /// Copying stops at the end of the array instead of throwing. For example, five items copied
    /// into a length-4 array at index 2 fill only slots 2 and 3, and the rest are dropped. Current
    /// is already wrapped here, so Wrap passes it through unchanged.
    /// </summary>
    public void CopyTo(CalCustomProp[] array, int index) {
      IEnumerator it = GetEnumerator();
      while(it.MoveNext() && index < array.Length) {
        array.SetValue(Wrap(it.Current), index++);
      }
    }

    /// <summary>
    /// Enumerates the raw backing items and wraps each one itself, with the same silent stop at the
    /// end of the array.
    /// </summary>
    public void CopyTo(Array array, int index) {
      IEnumerator it = m_backing.GetEnumerator();
      while(it.MoveNext() && index < array.Length) {
        array.SetValue(Wrap(it.Current), index++);
      }
    }

    /// <summary>
    /// Null stays null and an existing CalCustomProp is returned as is. Anything else is cast to
    /// TextTriple, so any other type throws InvalidCastException.
    /// </summary>
    private static object Wrap(object o) {
      if (o == null) {
        return null;
      }
      else if (o is CalCustomProp)
        return o;
      else
        return new CalCustomProp((FileTransfer.TextTriple)o);
    }

    /// <summary>
    /// The inverse of Wrap: null and raw TextTriple values pass through, and anything else must be
    /// a CalCustomProp.
    /// </summary>
    private static object Unwrap(object o) {
      if (o == null) {
        return null;
      }
      else if (o is FileTransfer.TextTriple)
        return o;
      else
        return ((CalCustomProp)o).Unwrap();
    }
    
    public bool IsSynchronized {
      get { return m_backing.IsSynchronized; }
    }


    public object SyncRoot {
      get { return m_backing.SyncRoot; }
    }
  }


  /// <summary>
  /// Moves over the underlying items and converts each one only when Current is read. Null items
  /// are returned as null without calling the wrapper.
  /// </summary>
  public class CalCustomPropEnumerator : IEnumerator<CalCustomProp> {
    private IEnumerator m_enumerator = null;
    private FileTransfer.ItemWrapper m_wrap = null;

    internal CalCustomPropEnumerator(IEnumerator enumerator, FileTransfer.ItemWrapper wrap) {
      m_enumerator = enumerator;
      m_wrap = wrap;
    }

    protected object WrapHelper(Object o) {
      if(o != null)
        return m_wrap(o);
      return null;
    }

    public CalCustomProp Current {
      get { return (CalCustomProp)WrapHelper(m_enumerator.Current); }
    }

    object IEnumerator.Current {
      get { return WrapHelper(m_enumerator.Current); }
    }

    public bool MoveNext() {
      return m_enumerator.MoveNext();
    }

    public void Reset() {
      m_enumerator.Reset();
    }

    /// <summary>
    /// Only drops the reference. Any later MoveNext, Reset or Current call dereferences null.
    /// </summary>
    public void Dispose() {
      m_enumerator = null;
    }
  }



  /// <summary>
  /// Exposes the pair read-only: BusyType is the first string and BusyRange is the second.
  /// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class CalFreeBusy : ICloneable, FileTransfer.IDescriptiveProps, IDisposable {

    private FileTransfer.StringPair impl;

    public CalFreeBusy() {
      impl = new FileTransfer.StringPair();
    }

    internal CalFreeBusy(FileTransfer.StringPair obj) {
      impl = obj;
    }

    internal FileTransfer.StringPair Unwrap() {
      return impl;
    }

    [DefaultValue("")]
    public string BusyRange {
      get {
        try {
          return impl.GetSecond();
        }catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }

    [DefaultValue("")]
    public string BusyType {
      get {
        try {
          return impl.GetFirst();
        }catch(FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }

    /// <summary>
    /// Safe to call twice because of the null check. Afterwards impl is null, so property reads and
    /// Clone throw NullReferenceException.
    /// </summary>
    public void Dispose() {
      if(impl != null && impl is IDisposable)
        ((IDisposable)impl).Dispose();
      impl = null;
    }

    /// <summary>
    /// Copies the wrapped pair through its own Clone, so the copy does not share impl with this
    /// object.
    /// </summary>
    public object Clone() {
      return new CalFreeBusy((FileTransfer.StringPair)impl.Clone());
    }

    /// <summary>Collect the complete set of (sub)properties that have non-default values.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() { return (impl is FileTransfer.IDescriptiveProps ? ((FileTransfer.IDescriptiveProps)impl).GetDescriptiveProps() : new string[0]); }

    /// <summary>Determine whether any of the properties differ from the default values.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize() { return (impl is FileTransfer.IDescriptiveProps ? ((FileTransfer.IDescriptiveProps)impl).GetShouldSerialize() : false); }
  }

}
