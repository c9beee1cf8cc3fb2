using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;


namespace nsoftware.BribeNex {
    /// <summary>
    /// Strongly-typed collection of <c>CalTimezone</c> objects.
    /// </summary>
    public sealed class CalTimezoneList : IList<CalTimezone>, IList, ICloneable {
        /// <summary>
        /// The backing list holds raw FileTransfer.TimezoneRecord items or CalTimezone wrappers. Raw
        /// items are wrapped on every read, so each read of a raw entry returns a new CalTimezone
        /// object.
        /// </summary>
        private IList _list;
        private bool _readOnly;

        /// <summary>Base constructor; wraps collection object.</summary>
        /// <param name="list">List to be wrapped.</param>
        /// <param name="readOnly">True to create read-only collection, false otherwise.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal CalTimezoneList(IList list, bool readOnly) {
            _list = null;
            _readOnly = false;

            // The list is wrapped, not copied. Changes made through this object show up in the
            // caller's list, and changes to that list show up here.
            this._list = list;
            this._readOnly = readOnly;
        }
        /// <summary>Adds an entry to the collection.</summary>
        /// <param name="value">Element to be added.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(CalTimezone value) {
            // Every mutating member checks _readOnly before touching _list. This keeps a read-only
            // instance unchanged whichever interface the caller uses.
            if (_readOnly) {
                throw new NotSupportedException(StringTable.StringTable.GetString(284716));
            }
            // Null is stored as null. Anything else is reduced to its unwrapped form before it
            // reaches the backing list.
            _list.Add(UnwrapOrNull(value));
        }
        /// <summary>Determines whether a specified value is in the collection.</summary>
        /// <param name="value">Element to search for.</param>
        /// <returns>True if element exists in collection, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(CalTimezone value) {
            // Lookups compare unwrapped values, so the result depends on how the backing list
            // compares them.
            Boolean f = _list.Contains(UnwrapOrNull(value));
            return f;
        }
        /// <summary>Searches for the specified object and returns the zero-based index of the first occurrence within the entire collection.</summary>
        /// <param name="value">Element to search for.</param>
        /// <returns>Index of element, or -1 if element does not exist in collection.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(CalTimezone value) {
            int c = _list.IndexOf(UnwrapOrNull(value));
            return c;
        }
        /// <summary>Inserts an element into the collection at the specified index.</summary>
        /// <param name="index">Position in collection to insert element.</param>
        /// <param name="value">Element to add.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(int index, CalTimezone value) {
            if (_readOnly) {
                throw new NotSupportedException(StringTable.StringTable.GetString(284716));
            }
            _list.Insert(index, UnwrapOrNull(value));
        }
        /// <summary>Removes the first occurrence of a specific object from the collection.</summary>
        /// <param name="value">Element to remove.</param>
        /// <returns>True if element was removed, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Remove(CalTimezone value) {
            if (_readOnly) {
                throw new NotSupportedException(StringTable.StringTable.GetString(284716));
            }
            // IList.Remove returns nothing, so Contains is checked first. The result says whether
            // a match existed before removal.
            Boolean hc = _list.Contains(UnwrapOrNull(value));
            _list.Remove(UnwrapOrNull(value));
            Boolean c = hc;
            return c;
        }
        /// <summary>Copies the entire collection into an existing array at a specified index within the array.</summary>
        /// <param name="array">Destination array.</param>
        /// <param name="index">Start index within destination array.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(CalTimezone[] array, int index) {
            // Copying stops silently once the end of the array is reached, and the remaining
            // elements are skipped. For example, 5 elements copied at index 3 into a length-6
            // array write only 3 entries.
            IEnumerator b = GetEnumerator();
            while ((b.MoveNext() && (index < array.Length))) {
                array.SetValue(WrapOrNull(b.Current), index++);
            }
        }
        /// <summary>Returns an enumerator that can iterate through the collection.</summary>
        /// <returns>An enumerator to be used to iterate over the collection.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator<CalTimezone> GetEnumerator() {
            // Elements are wrapped lazily as the enumerator reaches them, not when the enumerator
            // is created.
            IEnumerator<CalTimezone> e = new CalTimezoneEnumerator(_list.GetEnumerator(), WrapItem);
            return e;
        }
        /// <summary>
        /// Non-generic IList members take object. A value that is neither CalTimezone nor
        /// FileTransfer.TimezoneRecord fails with InvalidCastException inside UnwrapItem.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Add(object value) {
            if (_readOnly) {
                throw new NotSupportedException(StringTable.StringTable.GetString(284716));
            }
            int c = _list.Add(UnwrapOrNull(value));
            return c;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(object value) {
            Boolean c = _list.Contains(UnwrapOrNull(value));
            return c;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(object value) {
            int c = _list.IndexOf(UnwrapOrNull(value));
            return c;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(int index, object value) {
            if (_readOnly) {
                throw new NotSupportedException(StringTable.StringTable.GetString(284716));
            }
            _list.Insert(index, UnwrapOrNull(value));
        }
        object IList.this[int index] {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                object c = WrapOrNull(_list[index]);
                return c;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (_readOnly) {
                    throw new NotSupportedException(StringTable.StringTable.GetString(284716));
                }
                _list[index] = UnwrapOrNull(value);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove(object value) {
            if (_readOnly) {
                throw new NotSupportedException(StringTable.StringTable.GetString(284716));
            }
            _list.Remove(UnwrapOrNull(value));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(Array array, int index) {
            // This walks the raw list directly rather than GetEnumerator, but wraps each element
            // the same way and applies the same silent stop at the array end.
            IEnumerator b = _list.GetEnumerator();
            while ((b.MoveNext() && (index < array.Length))) {
                array.SetValue(WrapOrNull(b.Current), index++);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Object WrapItem(Object o_a) {
            Object o_b;
            // Items that are already wrapped pass through unchanged. This lets the backing list
            // hold either form.
            if (o_a is CalTimezone) {
                o_b = o_a;
            } else {
                o_b = new CalTimezone((FileTransfer.TimezoneRecord)o_a);
            }
            return o_b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Object UnwrapItem(Object o_a) {
            Object o_b;
            // This mirrors WrapItem: raw items pass through, and wrappers are reduced to their
            // inner object.
            if (o_a is FileTransfer.TimezoneRecord) {
                o_b = o_a;
            } else {
                o_b = ((CalTimezone)o_a).Unwrap();
            }
            return o_b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Object WrapOrNull(Object o_a) {
            Object o_c;
            if ((o_a != null)) {
                o_c = WrapItem(o_a);
            } else {
                o_c = null;
            }
            Object o_b = o_c;
            return o_b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Object UnwrapOrNull(Object o_a) {
            Object o_c;
            if ((o_a != null)) {
                o_c = UnwrapItem(o_a);
            } else {
                o_c = null;
            }
            Object o_b = o_c;
            return o_b;
        }
        /// <summary>Number of elements in the collection.</summary>
        public int Count {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                int c = _list.Count;
                return c;
            }
        }
        /// <summary>Indicates whether access to the collection is synchronized (thread-safe).</summary>
        public bool IsSynchronized {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                Boolean c = _list.IsSynchronized;
                return c;
            }
        }
        /// <summary>An object that can be used to synchronize access to the collection.</summary>
        public object SyncRoot {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                object c = _list.SyncRoot;
                return c;
            }
        }
        /// <summary>Copies the entries of another <c>CalTimezoneList</c> to the current collection.</summary>
        /// <param name="coll">Object used to populate collection.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRange(CalTimezoneList coll) {
            // Each source entry is cloned, so the two lists share no element objects. An empty
            // source adds nothing and never reaches the read-only check.
            using (IEnumerator<CalTimezone> e = coll.GetEnumerator()) {
                while (e.MoveNext()) {
                    CalTimezone r = e.Current;
                    // Add applies the read-only check, so a read-only target throws on the first
                    // element.
                    this.Add((CalTimezone)r.Clone());
                }
            }
        }
        /// <summary>Removes all items from this collection.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear() {
            if (_readOnly) {
                throw new NotSupportedException(StringTable.StringTable.GetString(284716));
            }
            _list.Clear();
        }
        /// <summary>Indicates whether the collection is of a fixed size.</summary>
        public bool IsFixedSize {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                Boolean c = _list.IsFixedSize;
                return c;
            }
        }
        /// <summary>Indicates whether the collection is read-only.</summary>
        public bool IsReadOnly {
            // This reports this wrapper's own flag, not the backing list's. The backing list
            // itself may still be writable.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                Boolean c = _readOnly;
                return c;
            }
        }
        /// <summary>Removes the element at the specified index of the collection.</summary>
        /// <param name="index">Element index.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAt(int index) {
            if (_readOnly) {
                throw new NotSupportedException(StringTable.StringTable.GetString(284716));
            }
            _list.RemoveAt(index);
        }
        /// <summary>Indexer for collection.</summary>
        public CalTimezone this[int index] {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // A null entry returns null rather than throwing.
                CalTimezone c = (CalTimezone)WrapOrNull(_list[index]);
                return c;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (_readOnly) {
                    throw new NotSupportedException(StringTable.StringTable.GetString(284716));
                }
                _list[index] = UnwrapOrNull(value);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator IEnumerable.GetEnumerator() {
            // The non-generic path uses FileTransfer.WrappingEnumerator instead of
            // CalTimezoneEnumerator, with the same wrapping delegate.
            IEnumerator e = new FileTransfer.WrappingEnumerator(_list.GetEnumerator(), WrapItem);
            return e;
        }
        /// <summary>Creates a deep copy of this collection.</summary>
        /// <returns>A deep copy of this collection.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Clone() {
            // For a deep copy, each element is cloned into a new list and the read-only flag
            // carries over. A null entry stays null.
            FileTransfer.ExtendedArrayList i = new FileTransfer.ExtendedArrayList();
            for (int ai = 0; (ai < this.Count); ai++) {
                i.Add(this[ai] == null ? null : UnwrapOrNull(this[ai].Clone()));
            }
            Object c = new CalTimezoneList(i, _readOnly);
            return c;
        }
    }
}
