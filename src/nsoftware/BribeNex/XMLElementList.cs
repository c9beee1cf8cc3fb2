/*
 * Presents an untyped list of RouteNode values as a typed list of XMLElement, converting at every
 * boundary. Incoming elements are unwrapped to their stored form before being added, searched for
 * or assigned, and stored items are wrapped as XMLElement when read, copied or enumerated. A
 * read-only flag fixed at construction makes every mutating member throw NotSupportedException,
 * while reads still work. Clone builds a deep copy, and XMLElementEnumerator applies the wrapping
 * delegate item by item as the caller walks the underlying enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using nsoftware.BribeNex;
using FileTransfer;
namespace nsoftware.BribeNex { 
public sealed class XMLElementList : ICloneable, IList<XMLElement>, IList {
    private IList _list;
    private bool _is_readonly;
  
    /// <summary>
    /// The given list is kept by reference, not copied, so later changes made through either object
    /// are seen by the other.
    /// </summary>
    internal XMLElementList(IList list, bool readOnly) {
        this._list = list;
        this._is_readonly = readOnly;
    }

    public void Add(XMLElement value) {
        if (_is_readonly) 
            throw new NotSupportedException(Bribenex.GetLastError());
        this._list.Add(SafeUnwrap(value));
    }

    public bool Contains(XMLElement value) {
        return _list.Contains(SafeUnwrap(value));
    }

    public int IndexOf(XMLElement value) {
        return _list.IndexOf(SafeUnwrap(value));
    }

    public void Insert(int index, XMLElement value) {
        if (_is_readonly)
            throw new NotSupportedException(Bribenex.GetLastError());
        this._list.Insert(index, SafeUnwrap(value));
    }

    public bool Remove(XMLElement value) {
        if (_is_readonly)
            throw new NotSupportedException(Bribenex.GetLastError());
        // IList.Remove returns nothing, so Contains is checked first to give the bool result;
        // false means nothing was removed.
        bool contains = _list.Contains(SafeUnwrap(value));
        _list.Remove(SafeUnwrap(value));
        return contains;
    }

    public void CopyTo(XMLElement[] array, int index) {
        IEnumerator enumerator = this.GetEnumerator();
        // Copying stops silently at the end of the array instead of throwing. For example, 5 items
        // into a length-4 array from index 2 copies only the first two items.
        while (enumerator.MoveNext() && index < array.Length)
            array.SetValue(SafeWrap(enumerator.Current), index++);
    }

    public IEnumerator<XMLElement> GetEnumerator() {
        return new XMLElementEnumerator(_list.GetEnumerator(), new ItemWrapper(Wrap));
    }

    public int Add(object value) {
        if (_is_readonly)
            throw new NotSupportedException(Bribenex.GetLastError());
        return this._list.Add(SafeUnwrap(value));
    }

    public bool Contains(object value) {
        return _list.Contains(SafeUnwrap(value));
    }

    public int IndexOf(object value) {
        return _list.IndexOf(SafeUnwrap(value));
    }

    public void Insert(int index, object value) {
        if (_is_readonly)
            throw new NotSupportedException(Bribenex.GetLastError());
        this._list.Insert(index, SafeUnwrap(value));
    }

    object IList.this[int index] {
        get {
             // Each read builds a new XMLElement around the stored node, unless the stored item is
             // already an XMLElement. Two reads of one index can therefore return different
             // objects.
             return SafeWrap(_list[index]);
        }
        set {
            if (_is_readonly)
                throw new NotSupportedException(Bribenex.GetLastError());
            this._list[index] = SafeUnwrap(value);
        }
    }

    public void Remove(object value) {
        if (_is_readonly)
            throw new NotSupportedException(Bribenex.GetLastError());
        _list.Remove(SafeUnwrap(value));
    }

    public void CopyTo(Array array, int index) {
        IEnumerator enumerator = this._list.GetEnumerator();
        while (enumerator.MoveNext() && index < array.Length)    
            // setvalue rather than array[index++], as this throws array type mismatch exceptions
            array.SetValue(SafeWrap(enumerator.Current), index++);   
    }

    /// <summary>
    /// Any stored item that is neither an XMLElement nor a RouteNode fails the cast with
    /// InvalidCastException.
    /// </summary>
    private static object Wrap(object o) {
        return (o is XMLElement ) ? o : new XMLElement((RouteNode) o); 
    }

    /// <summary>
    /// A RouteNode passes through unchanged. Anything else must be an XMLElement, or the cast
    /// throws.
    /// </summary>
    private static object Unwrap(object o) {
        return (o is RouteNode) ?  o : ((XMLElement) o).Unwrap();     
    }

    private object SafeWrap(object a) { 
        return (a != null) ? Wrap(a) : null;
    }

    /// <summary>
    /// Null is passed through unchanged in both directions, so the list can hold null entries.
    /// </summary>
    private object SafeUnwrap(object a) {
        return (a != null) ? Unwrap(a) : null;
    }
    // IList/IList<> implementation
    public int Count { get { return _list.Count;} }
    public bool IsSynchronized { get {  return _list.IsSynchronized; } } 
    public object SyncRoot { get {  return _list.SyncRoot; } }
    /// <summary>
    /// Each item is cloned so the two lists share no elements. Going through Add means a read-only
    /// target throws, and a null item in coll fails on Clone.
    /// </summary>
    public void AddRange(XMLElementList coll) {
    foreach ( XMLElement item in coll) 
            Add((XMLElement) item.Clone());   // no special operator= or copy construct in C#, so we clone
    }
    public void Clear() {
        if (_is_readonly)
            throw new NotSupportedException(Bribenex.GetLastError());
        _list.Clear();
    }
    public bool IsFixedSize { get {  return _list.IsFixedSize; } }  
    public bool IsReadOnly { get { return _is_readonly; } } 
    public void RemoveAt(int index) {
        if (_is_readonly)
            throw new NotSupportedException(Bribenex.GetLastError());
        _list.RemoveAt(index);
    }
    public XMLElement this[int index] {
        get {
            return (XMLElement) SafeWrap(_list[index]);
        }
        set {
            if (_is_readonly)
                throw new NotSupportedException(Bribenex.GetLastError());
            _list[index] = SafeUnwrap(value);
        }
    }
    System.Collections.IEnumerator IEnumerable.GetEnumerator() {
        // The non-generic enumerator wraps items with the same Wrap delegate as the typed one.
        return new WrappingEnumerator(_list.GetEnumerator(), new ItemWrapper(Wrap));
    }

    public object Clone() {
        // deep copy supported
        ExtendedArrayList newList = new ExtendedArrayList();
        for (int i=0; i< this.Count; i++)
            newList.Add(this[i] == null ? null : SafeUnwrap(this[i].Clone()));

        return new XMLElementList(newList, this._is_readonly);
    }
}
/// <summary>
/// Adapts an untyped enumerator to IEnumerator&lt;XMLElement&gt;, running the wrap delegate on each
/// non-null Current.
/// </summary>
public class XMLElementEnumerator : IEnumerator<XMLElement> {
    IEnumerator en;
    ItemWrapper wrap;

    internal XMLElementEnumerator(IEnumerator enumerator, ItemWrapper wrap) {
        this.en = enumerator;
        this.wrap = wrap;
    }

    protected object WrapHelper(object o) {
        return (o != null) ? wrap(o) : null;
    }

    public XMLElement Current { get { return (XMLElement) WrapHelper(en.Current); } }
    object IEnumerator.Current { get { return WrapHelper(en.Current); } }
    public bool MoveNext() {
        return en.MoveNext();
    }

    public void Reset() {
        en.Reset();
    }
    public void Dispose() {
        // Dispose only drops the reference, so any later MoveNext, Reset or Current throws
        // NullReferenceException.
        this.en = null;
    }
}
}
