/*
 * Presents an untyped list of stored items as a typed list of CalFreeBusy objects. Every read
 * passes the stored item through wrap, which builds a CalFreeBusy around a StringPair. Every
 * write, lookup and removal passes its argument through unwrap, so the underlying list is handed
 * the result of CalFreeBusy.Unwrap rather than the wrapper. A read-only flag set at construction
 * guards each mutating member, which throws NotSupportedException before the underlying list is
 * touched. Enumerators apply the same wrapping lazily, item by item, as Current is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using FileTransfer;

namespace nsoftware.BribeNex {
    /// <summary>
    /// Represents a wrapped collection with read-only functionality.
    /// </summary>
    public sealed class CalFreeBusyList : System.Collections.Generic.IList<CalFreeBusy>, System.Collections.IList, System.ICloneable {
        /// <summary>
        /// The constructor stores the caller's list itself, not a copy, so changes made through
        /// this wrapper and through any other reference to that list are seen by both.
        /// </summary>
        private IList wrapped;

        /// <summary>
        /// Set once in the constructor and never changed; IsReadOnly reports it, and every mutator
        /// checks it first.
        /// </summary>
        private bool isreadonly;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal CalFreeBusyList(IList list, bool readOnly) {
            this.wrapped = null;
            isreadonly = false;
            this.wrapped = list;
            isreadonly = readOnly;
        }

        #region Implementation of IList<CalFreeBusy>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(CalFreeBusy value) {
                if (isreadonly)
                    throw new NotSupportedException("Read-only list can not be modified");
            
                // Null is stored as null because UnwrapHelper skips unwrap for it; any other value
                // is replaced by the result of its Unwrap call.
                wrapped.Add(UnwrapHelper(value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean Contains(CalFreeBusy value) {
                // Comparison runs on the unwrapped value, so it follows the underlying list's
                // equality for stored items, not for the CalFreeBusy objects themselves.
                Boolean ret = wrapped.Contains(UnwrapHelper(value));
            return ret;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(CalFreeBusy value) {
                int ret =  wrapped.IndexOf(UnwrapHelper(value));
            return ret;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(int index, CalFreeBusy value) {
                if (isreadonly)
                    throw new NotSupportedException("Read-only list can not be modified");
            
                wrapped.Insert(index, UnwrapHelper(value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean Remove(CalFreeBusy value) {
                if (isreadonly)
                    throw new NotSupportedException("Read-only list can not be modified");
            
                // Presence is checked first because the non-generic IList.Remove returns nothing;
                // the result reports whether an equal item existed, and removing a missing item
                // changes nothing.
                bool retcont = wrapped.Contains(UnwrapHelper(value));
                wrapped.Remove(UnwrapHelper(value));
                return retcont;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(CalFreeBusy[] array, int index) {
                System.Collections.IEnumerator ie = GetEnumerator();
                // Copying stops when the array is full instead of throwing, so extra items are
                // dropped; for example, five items copied into a length-4 array at index 2 fill
                // only slots 2 and 3. GetEnumerator already yields CalFreeBusy objects, which wrap
                // passes through unchanged.
                while (ie.MoveNext() && index < array.Length)
                    array.SetValue(WrapHelper(ie.Current), index++);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator<CalFreeBusy> GetEnumerator() {
                // The static wrap method is handed to the enumerator, so each item is converted
                // only when Current is read.
                IEnumerator<CalFreeBusy> e = new CalFreeBusyEnumerator(wrapped.GetEnumerator(), new ItemWrapper(wrap));
            return e;
        }

        #endregion

        #region Implementation of System.Collections.IList

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Int32 Add(Object value) {
                if (isreadonly)
                    throw new NotSupportedException("Read-only list can not be modified");
            
                // Returns the position that the underlying list reports for the new item.
                int ret = wrapped.Add(UnwrapHelper(value));
            return ret;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean Contains(Object value) {
                Boolean ret = wrapped.Contains(UnwrapHelper(value));
            return ret;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(Object value) {
                int ret =  wrapped.IndexOf(UnwrapHelper(value));
            return ret;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(int index, Object value) {
                if (isreadonly)
                    throw new NotSupportedException("Read-only list can not be modified");
            
                wrapped.Insert(index, UnwrapHelper(value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object wrap(object a) {
            // Items that are already CalFreeBusy pass through; anything else is cast to
            // StringPair, so an item of any other type throws InvalidCastException here.
            return a is CalFreeBusy ? a : new CalFreeBusy((StringPair)a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object unwrap(object a) {
            // The mirror of wrap: StringPair values pass through, and any other value must be a
            // CalFreeBusy or the cast throws.
            return a is StringPair ? a : ((CalFreeBusy)a).Unwrap();
        }

        /// <summary>
        /// Null is never handed to wrap, so null entries read back as null instead of failing the
        /// StringPair cast.
        /// </summary>
        private System.Object WrapHelper(System.Object a) {
            return a != null ? wrap(a) : null;
        }

        private System.Object UnwrapHelper(System.Object a) {
            return a != null ? unwrap(a) : null;
        }

        Object IList.this[int index] {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { Object ret = WrapHelper(wrapped[index]); return ret; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (isreadonly)
                    throw new NotSupportedException("Read-only list can not be modified");
            
                wrapped[index] = UnwrapHelper(value);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove(Object value) {
                if (isreadonly)
                    throw new NotSupportedException("Read-only list can not be modified");
            
                wrapped.Remove(UnwrapHelper(value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(Array array, int index) {
                IEnumerator ie = wrapped.GetEnumerator();
                // Unlike the generic overload, this walks the underlying list directly and wraps
                // each item itself, with the same stop-when-full behaviour.
                while (ie.MoveNext() && index < array.Length)
                    array.SetValue(WrapHelper(ie.Current), index++);
        }

        #endregion

        #region IList members

        public void AddRange(CalFreeBusyList coll) {
            // Each item is cloned before it is added, so the two lists do not share CalFreeBusy
            // objects. The read-only check happens inside Add, so adding an empty collection to a
            // read-only list does not throw.
            foreach (CalFreeBusy item in coll)
                Add((CalFreeBusy)item.Clone());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear() {
            if (isreadonly)
                throw new NotSupportedException("Read-only list can not be modified");
            
            this.wrapped.Clear();
        }

        public Boolean IsFixedSize {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { Boolean ret = wrapped.IsFixedSize; return ret; }
        }

        public Boolean IsReadOnly {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return isreadonly; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAt(int index) {
            if (isreadonly)
                throw new NotSupportedException("Read-only list can not be modified");
            
            wrapped.RemoveAt(index);
        }

        public CalFreeBusy this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { CalFreeBusy ret = (CalFreeBusy)WrapHelper(wrapped[index]); return ret; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (isreadonly)
                    throw new NotSupportedException("Read-only list can not be modified");
            
                wrapped[index] = UnwrapHelper(value);
            }
        }

        #endregion

        #region IEnumerable members

        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator IEnumerable.GetEnumerator() {
                // Non-generic enumeration uses a different enumerator class but the same wrap
                // method.
                IEnumerator e = new WrappingEnumerator(wrapped.GetEnumerator(), new ItemWrapper(wrap));
            return e;
        }

        #endregion

        #region Implementation of ICollection

        public Int32 Count {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { Int32 ret = wrapped.Count; return ret; }
        }

        public Boolean IsSynchronized {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { Boolean ret = wrapped.IsSynchronized; return ret; }
        }

        public Object SyncRoot {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { Object ret = wrapped.SyncRoot; return ret; }
        }

        #endregion
    
        #region Implementation of ICloneable

        /// <summary>
        /// Returns a deep copy of the CalFreeBusyList.
        /// </summary>
        /// <returns>The clone.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Object Clone() {
            ExtendedArrayList retlist = new ExtendedArrayList();
            // Clones every item through the indexer, so the copy shares no records with this list;
            // a null entry stays null.
            for (int i = 0; i < this.Count; ++i)
                retlist.Add(this[i] == null ? null : UnwrapHelper(this[i].Clone()));
            // The copy keeps this list's read-only flag and wraps a new ExtendedArrayList, so
            // adding or removing items in one list afterwards does not affect the other.
            Object ret = new CalFreeBusyList(retlist, this.isreadonly);
            return ret;
        }
    
        #endregion
    }
    
    
    /// <summary>
    /// Adapts a non-generic enumerator to IEnumerator&lt;CalFreeBusy&gt;. It converts each item
    /// through the supplied delegate only when Current is read, and forwards MoveNext and Reset
    /// unchanged.
    /// </summary>
    public class CalFreeBusyEnumerator : System.Collections.Generic.IEnumerator<CalFreeBusy> {
        private IEnumerator wrapped;
        private ItemWrapper wrap;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal CalFreeBusyEnumerator(IEnumerator enumerator, ItemWrapper wrap) {
            this.wrapped = null;
            this.wrapped = enumerator;
            this.wrap = wrap;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Object WrapHelper(Object o) {
                // Null items bypass the delegate and come back as null.
                Object ret = o != null ? wrap(o) : null;
            return ret;
        }

        #region Implementation of IEnumerator<CalFreeBusy>
        public CalFreeBusy Current {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { CalFreeBusy ret = (CalFreeBusy)WrapHelper(wrapped.Current); return ret; }
        }

        #endregion

        #region Implementation of IEnumerator

        Object IEnumerator.Current {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { Object ret = WrapHelper(wrapped.Current); return ret; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean MoveNext() {
                Boolean ret = wrapped.MoveNext();
            return ret;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset() {
                wrapped.Reset();
        }
        #endregion

        #region Implementation of IDisposable

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose() {
            // Only drops the reference; the underlying enumerator is not disposed, and MoveNext or
            // Current afterwards throws NullReferenceException.
            wrapped = null;
        }

        #endregion
    }
}
