/*
 * Exposes an inner untyped list of FileRecord items as a list of ODataEntryLink, through both the
 * generic and the non-generic list interfaces. Writes go through SafeWrap, which stores the record
 * a link hands back, and reads go through SafeUnwrap, which builds a fresh link around a stored
 * record. As a result the inner list holds records while callers see links. Every mutating member
 * checks the read-only flag fixed at construction before touching the inner list; reads, searches
 * and Count do not check it. Typed enumeration hands out ODataEntryLinkEnumerator with Unwrap as
 * its conversion.
 */
namespace nsoftware.BribeNex {
    using System.Collections.Generic;
    using System.Collections;
    using System;
    using FileTransfer;

    public sealed class ODataEntryLinkList : ICloneable, IList<ODataEntryLink>, IList {
        #region Helper Methods

        /// <summary>
        /// The list is kept by reference, not copied, so changes made here show up in the caller's
        /// list and the reverse; readOnly stays fixed for the object's lifetime.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal ODataEntryLinkList(IList list, bool readOnly) {
            _list = null;
            _readOnly = false;

            _list = list;
            _readOnly = readOnly;
        }

        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void Add(ODataEntryLink value) {
            if (_readOnly) {
                throw new NotSupportedException(global::StringTable.StringTable.Get(_MSG_COLL_READONLY));
            }

            _list.Add(SafeWrap(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public bool Contains(ODataEntryLink value) {
            // The search compares the record the link hands back, not the link object itself, so
            // matching follows the inner list's equality on records; a null value searches for
            // null.
            return _list.Contains(SafeWrap(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public int IndexOf(ODataEntryLink value) {
            return _list.IndexOf(SafeWrap(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void Insert(int index, ODataEntryLink value) {
            if (_readOnly) {
                throw new NotSupportedException(global::StringTable.StringTable.Get(_MSG_COLL_READONLY));
            }

            _list.Insert(index, SafeWrap(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public bool Remove(ODataEntryLink value) {
            if (_readOnly) {
                throw new NotSupportedException(global::StringTable.StringTable.Get(_MSG_COLL_READONLY));
            }

            // The check and the removal both use the wrapped record, so the result reports
            // whether an item was removed.
            bool didRemove = _list.Contains(SafeWrap(value));
            _list.Remove(SafeWrap(value));
            return didRemove;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void CopyTo(ODataEntryLink[] array, int index) {
            IEnumerator e = GetEnumerator();
            // The loop stops when either the items or the array run out, without an exception:
            // with 5 items, a 4-slot array and index 2, items 0 and 1 go into slots 2 and 3 and
            // the rest are dropped.
            while(e.MoveNext() && index < array.Length) {
                // e.Current is already a link from the typed enumerator, so this second Unwrap
                // returns it unchanged.
                array.SetValue(SafeUnwrap(e.Current), index++);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public IEnumerator<ODataEntryLink> GetEnumerator() {
            return new ODataEntryLinkEnumerator(_list.GetEnumerator(), new ItemWrapper(Unwrap));
        }

        /// <summary>
        /// Links pass through as they are; anything else is cast to FileRecord and put into a new
        /// ODataEntryLink, so each read makes a new link object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private static object Unwrap(object a) {
            if (a is ODataEntryLink) {
                return a;
            }
            else {
                return new ODataEntryLink((FileRecord)a);
            }

        }

        /// <summary>
        /// Does the reverse of Unwrap: records pass through and links are reduced to the record
        /// from their own Unwrap, so stored items are records whichever form the caller adds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private static object Wrap(object a) {
            if (a is FileRecord) {
                return a;
            }
            else {
                return ((ODataEntryLink)a).Unwrap();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private object SafeUnwrap(object a) {
            return a != null ? Unwrap(a) : null;
        }

        /// <summary>
        /// Null bypasses the conversion in both directions, so null items can be stored and read
        /// back as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private object SafeWrap(object a) {
            return a != null ? Wrap(a) : null;
        }
        #region IList Members
        object IList.this[int index] {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get {
                return SafeUnwrap(_list[index]);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set {
                if (_readOnly) {
                    throw new NotSupportedException(global::StringTable.StringTable.Get(_MSG_COLL_READONLY));
                }

                _list[index] = SafeWrap(value);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public int Add(object value) {
            if (_readOnly) {
                throw new NotSupportedException(global::StringTable.StringTable.Get(_MSG_COLL_READONLY));
            }

            // Returns the index the inner list reports for the new item.
            return _list.Add(SafeWrap(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public bool Contains(object value) {
            return _list.Contains(SafeWrap(value));

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public int IndexOf(object value) {
            return _list.IndexOf(SafeWrap(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void Insert(int index, object value) {
            if (_readOnly) {
                throw new NotSupportedException(global::StringTable.StringTable.Get(_MSG_COLL_READONLY));
            }

            _list.Insert(index, SafeWrap(value));
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void Remove(object value) {
            if (_readOnly) {
                throw new NotSupportedException(global::StringTable.StringTable.Get(_MSG_COLL_READONLY));
            }

            // Unlike the typed Remove, this reports nothing about whether an item was found.
            _list.Remove(SafeWrap(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void CopyTo(Array array, int index) {
            // Unlike the typed CopyTo, this walks the inner list directly and unwraps only once;
            // it stops at the array's end in the same way.
            IEnumerator e = _list.GetEnumerator();
            while(e.MoveNext() && index < array.Length) {
                array.SetValue(SafeUnwrap(e.Current), index++);
            }
        }

        #endregion
        #region Miscellaneous Methods
        public int Count {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get {
                return _list.Count;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void AddRange(ODataEntryLinkList coll) {
            foreach (ODataEntryLink h in coll) {
                // Each item is cloned before it goes in, so this list receives what each link's
                // Clone returns rather than the links passed in; Add still throws when this list
                // is read-only.
                Add((ODataEntryLink)h.Clone());
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void Clear() {

            if (_readOnly) {
                throw new NotSupportedException(global::StringTable.StringTable.Get(_MSG_COLL_READONLY));
            }
            _list.Clear();
        }

        public bool IsFixedSize {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get {
                return _list.IsFixedSize;
            }
        }

        public bool IsReadOnly {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get {
                // Reports the flag given at construction, not the inner list's own read-only
                // state, whereas IsFixedSize comes from the inner list.
                return _readOnly;
            }
        }

        public bool IsSynchronized {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get {
                return _list.IsSynchronized;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void RemoveAt(int index) {
            if (_readOnly) {
                throw new NotSupportedException(global::StringTable.StringTable.Get(_MSG_COLL_READONLY));
            }

            // Removal by position needs no wrapping, since no item value is involved.
            _list.RemoveAt(index);
        }

        public ODataEntryLink this[int index] {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get {
                // Each read builds a new link, so reading this[0] twice yields two different
                // ODataEntryLink objects.
                return (ODataEntryLink)SafeUnwrap(_list[index]);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set {
                if (_readOnly) {
                    throw new NotSupportedException(global::StringTable.StringTable.Get(_MSG_COLL_READONLY));
                }

                _list[index] = SafeWrap(value);
            }
        }

        public object SyncRoot {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get {
                return _list.SyncRoot;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]IEnumerator IEnumerable.GetEnumerator() {
            // The non-generic path uses WrappingEnumerator with the same Unwrap conversion, not
            // ODataEntryLinkEnumerator.
            return new WrappingEnumerator(_list.GetEnumerator(), new ItemWrapper(Unwrap));
        }

        /// <summary>
        /// Deep copy: every link is cloned into a new list, which keeps the read-only flag. A null
        /// item stays null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public object Clone() {
            ExtendedArrayList __list = new ExtendedArrayList();
            for (int i = 0; i < Count; i++) {
                // Each clone is converted back through SafeWrap, so the new inner list stores
                // records like the original rather than links.
                __list.Add(this[i] == null ? null : SafeWrap(this[i].Clone()));
            }
            return new ODataEntryLinkList(__list, _readOnly);

        }
        #endregion
        #region Private Members
        /// <summary>
        /// Key passed to StringTable.Get for the message of every NotSupportedException thrown by a
        /// write to a read-only list.
        /// </summary>
        private const int _MSG_COLL_READONLY = 284716;
        private IList _list;
        private bool _readOnly;

        #endregion
    }
}
