/*
 * Presents a non-generic dictionary of channel objects as a generic dictionary of Connection
 * wrappers. Writes pass each Connection through unwrap, which stores its underlying
 * FileTransfer.ClientChannel. Reads and enumerations pass stored values through wrap, which builds
 * a new Connection around each channel. Null goes through both directions unchanged.
 * ConnectionList copies a collection into its own ArrayList and applies the same conversions, and
 * the two enumerator classes apply a supplied ItemWrapper delegate to each item each time Current
 * is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
 
namespace nsoftware.BribeNex {
  public sealed class ConnectionMap: ICloneable, IDictionary<object, Connection> {
    /// <summary>
    /// Holds values in their unwrapped, channel form. The constructor keeps the given dictionary
    /// rather than copying it, so changes made through this map land in that same object.
    /// </summary>
    private IDictionary m_map;


    [MethodImpl(MethodImplOptions.NoInlining)]
    internal ConnectionMap(System.Collections.IDictionary map) : base() {
      this.m_map = null;
      this.m_map = map;
    }

    /// <summary>
    /// Accepts either form: a channel is returned as is, and a Connection gives up its channel.
    /// Anything else fails the cast with InvalidCastException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static object UnwrapHelper(object o) {
      object result;
      if (o is FileTransfer.ClientChannel) {
        result = o;
      } else {
        result = ((Connection)o).Unwrap();
      }
      return result;
    }

    /// <summary>
    /// A value that is already a Connection is returned unchanged. Otherwise a new Connection is
    /// built around the channel on every call, so repeated reads never share a wrapper.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static object WrapHelper(object o) {
      object result;
      if (o is Connection) {
        result = o;
      } else {
        result = new Connection((FileTransfer.ClientChannel)o);
      }
      return result;
    }

    /// <summary>
    /// The null check lets null values be stored and read back without reaching the casts in the
    /// helpers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private object unwrap(object o) {
      object result;
      if (o != null) {
        result = UnwrapHelper(o);
      } else {
        result = null;
      }
      return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private object wrap(object o) {
      object result;
      if (o != null) {
        result = WrapHelper(o);
      } else {
        result = null;
      }
      return result;
    }

    /// <summary>
    /// The value is stored as its channel, so the dictionary never holds Connection objects added
    /// through this path.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Add(object key, Connection value) {
      m_map.Add(key, unwrap(value));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Add(KeyValuePair<object, Connection> item) {
      Add(item.Key, item.Value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool ContainsKey(object key) {
      return m_map.Contains(key);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Contains(KeyValuePair<object, Connection> item) {
      return m_map.Contains(item.Key);
    }

    public ICollection<object> Keys {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return new FileTransfer.KeyCollectionWrapper(m_map.Keys, true);
      }
    }

    /// <summary>
    /// IDictionary.Remove returns nothing, so presence is checked before removing, which makes the
    /// result tell whether anything was removed. A missing key gives false and leaves the map
    /// unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Remove(object key) {
      bool result = ContainsKey(key);
      m_map.Remove(key);
      return result;
    }

    /// <summary>
    /// The value is read through the indexer whatever the result is, so for a missing key it is
    /// whatever the underlying dictionary returns for that key, wrapped, with null staying null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool TryGetValue(object key, out Connection value) {
      bool result = ContainsKey(key);
      value = this[key];
      return result;
    }

    /// <summary>
    /// Items are written from index onward with no capacity check, so an array that is too short
    /// makes SetValue throw partway through.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CopyTo(KeyValuePair<object, Connection>[] array, int index) {
      foreach(object o in this) {
        KeyValuePair<object, Connection> kvp = (KeyValuePair<object, Connection>)o;
        array.SetValue(kvp, index++);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Remove(KeyValuePair<object, Connection> item) {
      bool result = ContainsKey(item.Key);
      m_map.Remove(item.Key);
      return result;
    }

    /// <summary>
    /// Each step pairs the stored key with a wrapped value, so callers see Connection objects and
    /// never channels.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator<KeyValuePair<object, Connection>> IEnumerable<KeyValuePair<object, Connection>>.GetEnumerator() {
      return new ConnectionMapEnumerator(m_map.GetEnumerator(), new FileTransfer.ItemWrapper(WrapHelper));
    }

    public ICollection<Connection> Values {
      // The values are copied into a read-only ConnectionList, so the result is a snapshot and
      // does not follow later changes to the map. Adding to it throws.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return new ConnectionList(m_map.Values, true);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public IEnumerator GetEnumerator() {
      return new FileTransfer.DictionaryEnumeratorWrapper(m_map.GetEnumerator(), new FileTransfer.ItemWrapper(WrapHelper));
    }
 
 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Clear() {
      m_map.Clear();
    }
 
    public bool IsReadOnly {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return m_map.IsReadOnly;
      }
    }
 
    /// <summary>
    /// Get wraps the stored channel anew, so two reads of the same key return equal channels inside
    /// different Connection objects. Set stores only the channel.
    /// </summary>
    public Connection this[object key] {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return (Connection)wrap(m_map[key]);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        m_map[key] = unwrap(value);
      }
    }
 
    public int Count {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return m_map.Count;
      }
    }
 
    /// <summary>
    /// The copy is always a Hashtable, whatever kind of dictionary backs this map. Keys are shared,
    /// and only the values are duplicated.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public object Clone() {
      System.Collections.Hashtable newMap = new System.Collections.Hashtable();
      ICollection<object> keys = Keys;
      IEnumerator enumerator = keys.GetEnumerator();
      while (enumerator.MoveNext()) {
        object key = enumerator.Current;
        // Each value is cloned through its Connection wrapper and stored as its channel; null stays null.
        newMap.Add(key, this[key] == null ? null : unwrap(this[key].Clone()));
      }
      return new ConnectionMap(newMap);
    }
  }
 
  /// <summary>
  /// A collection of Connection objects backed by a private copy of channel values, with an
  /// optional read-only mode.
  /// </summary>
  public sealed class ConnectionList : ICollection<Connection> {
    private IList m_list;
    /// <summary>
    /// When true, Add, Remove and Clear throw NotSupportedException, while reading, Contains and
    /// CopyTo still work.
    /// </summary>
    private bool m_readOnly;
 
    /// <summary>
    /// The source is copied into a new ArrayList, so later changes to the source are not seen here,
    /// and changes here do not reach the source.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal ConnectionList(System.Collections.ICollection list, bool readOnly) : base() {
      this.m_list = null;
      this.m_readOnly = false;
      this.m_list = new System.Collections.ArrayList(list);
      this.m_readOnly = readOnly;
    }
 
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static object UnwrapHelper(object o) {
      object result;
      if (o is FileTransfer.ClientChannel) {
        result = o;
      } else {
        result = ((Connection)o).Unwrap();
      }
      return result;
    }
 
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static object WrapHelper(object o) {
      object result;
      if (o is Connection) {
        result = o;
      } else {
        result = new Connection((FileTransfer.ClientChannel)o);
      }
      return result;
    }
 
    [MethodImpl(MethodImplOptions.NoInlining)]
    private object unwrap(object o) {
      object result;
      if (o != null) {
        result = UnwrapHelper(o);
      } else {
        result = null;
      }
      return result;
    }
 
    [MethodImpl(MethodImplOptions.NoInlining)]
    private object wrap(object o) {
      object result;
      if (o != null) {
        result = WrapHelper(o);
      } else {
        result = null;
      }
      return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Add(Connection value) {
      if (m_readOnly) {
        throw new System.NotSupportedException(Res.GetString("ObjectReadOnly"));
      }
      m_list.Add(unwrap(value));
    }
 
    /// <summary>
    /// The argument is unwrapped first, so the list's equality check runs channel against channel
    /// rather than against a wrapper.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Contains(Connection value) {
      return m_list.Contains(unwrap(value));
    }
 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Remove(Connection value) {
      if (m_readOnly) {
        throw new System.NotSupportedException(Res.GetString("ObjectReadOnly"));
      }
      bool result;
      // The presence check uses the unwrapped channel, like the removal on the next line.
      result = m_list.Contains(unwrap(value));
      // ArrayList.Remove drops only the first matching entry, so a channel stored twice leaves one
      // copy behind.
      m_list.Remove(unwrap(value));
      return result;
    }
 
    /// <summary>
    /// Copying stops when either the items or the array run out. For example, five items into an
    /// array of length 3 starting at index 1 fill slots 1 and 2 and skip the rest.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CopyTo(Connection[] array, int index) {
      IEnumerator enumerator = this.GetEnumerator();
      while (enumerator.MoveNext() && index < array.Length) {
        array.SetValue(wrap(enumerator.Current), index++);
      }
    }
 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public System.Collections.Generic.IEnumerator<Connection> GetEnumerator() {
      return new ConnectionEnumerator(m_list.GetEnumerator(), new FileTransfer.ItemWrapper(WrapHelper));
    }
 
    public int Count {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return m_list.Count;
      }
    }
 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Clear() {
      if (m_readOnly) {
        throw new System.NotSupportedException(Res.GetString("ObjectReadOnly"));
      }
      m_list.Clear();
    }
 
    public bool IsReadOnly {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return m_readOnly;
      }
    }
 
    /// <summary>
    /// The non-generic path uses the same WrapHelper, so it also yields Connection objects.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
      return new FileTransfer.WrappingEnumerator(m_list.GetEnumerator(), new FileTransfer.ItemWrapper(WrapHelper));
    }
  }
  /// <summary>
  /// Adapts a non-generic enumerator to IEnumerator&lt;Connection&gt;, converting each item with
  /// the supplied delegate.
  /// </summary>
  public class ConnectionEnumerator : IEnumerator<Connection> {
    private IEnumerator m_enumerator;
    private FileTransfer.ItemWrapper m_wrapper;
 
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal ConnectionEnumerator(System.Collections.IEnumerator enumerator, FileTransfer.ItemWrapper wrap) : base() {
      this.m_enumerator = null;
      this.m_enumerator = enumerator;
      this.m_wrapper = wrap;
    }
 
    /// <summary>
    /// Null items bypass the delegate, so the delegate only ever sees non-null values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected object WrapHelper(object o) {
      object result;
      if (o != null) {
        result = m_wrapper(o);
      } else {
        result = null;
      }
      return result;
    }
 
    /// <summary>
    /// The delegate runs on every read, so reading Current twice at the same position can give two
    /// distinct Connection objects.
    /// </summary>
    public Connection Current {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return (Connection)WrapHelper(m_enumerator.Current);
      }
    }
 
    object System.Collections.IEnumerator.Current {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return WrapHelper(m_enumerator.Current);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool MoveNext() {
      return m_enumerator.MoveNext();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Reset() {
      m_enumerator.Reset();
    }

    /// <summary>
    /// Only the reference is dropped, and the inner enumerator is not disposed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose() {
      this.m_enumerator = null;
    }
  }
  /// <summary>
  /// Adapts a dictionary enumerator to key and Connection pairs, converting only the values.
  /// </summary>
  public class ConnectionMapEnumerator : IEnumerator<KeyValuePair<object, Connection>> {
    private IEnumerator m_enumerator;
    private FileTransfer.ItemWrapper m_wrapper;
 
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal ConnectionMapEnumerator(System.Collections.IEnumerator enumerator, FileTransfer.ItemWrapper wrap) : base() {
      this.m_enumerator = null;
      this.m_enumerator = enumerator;
      this.m_wrapper = wrap;
    }
 
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected object WrapHelper(object o) {
      object result;
      if (o != null) {
        result = m_wrapper(o);
      } else {
        result = null;
      }
      return result;
    }

    public KeyValuePair<object, Connection> Current {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        // The inner enumerator's items are cast to DictionaryEntry. Keys pass through unchanged,
        // and values go through the delegate.
        DictionaryEntry e = (DictionaryEntry)m_enumerator.Current;
        return new KeyValuePair<object, Connection>(e.Key, (Connection)WrapHelper(e.Value));
      }
    }
 
    /// <summary>
    /// Unlike the generic Current, this returns the wrapped value alone and drops the key.
    /// </summary>
    object System.Collections.IEnumerator.Current {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        DictionaryEntry e = (DictionaryEntry)m_enumerator.Current;
        return WrapHelper(e.Value);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool MoveNext() {
      return m_enumerator.MoveNext();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Reset() {
      m_enumerator.Reset();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose() {
      this.m_enumerator = null;
    }
  }
}
