/*
 * Presents an untyped IList of SettingsProxy items as a typed list of CalLock, converting at each
 * boundary. Items read out are wrapped in CalLock unless they already are one, and items written
 * in are unwrapped back to their SettingsProxy. Every mutating member checks the read-only flag
 * set at construction and throws NotSupportedException when it is set, while reads, searches and
 * counts go straight to the inner list. Enumeration hands out CalLockEnumerator or
 * WrappingEnumerator, both given WrapHelper_CalLock, so items are wrapped one by one as they are
 * read. Clone and AddRange copy items through CalLock.Clone instead of sharing them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FileTransfer;
namespace nsoftware.BribeNex {

    /// Provides a strongly typed collection of CalLock.
    public sealed class CalLockList: ICloneable, System.Collections.Generic.IList<CalLock>, System.Collections.IList {
        /// <summary>
        /// Holds the unwrapped SettingsProxy objects or nulls; the reference passed to the
        /// constructor is stored, not copied, so changes made here show in that list too.
        /// </summary>
        private IList _list;
        /// <summary>
        /// When true, every mutating member throws NotSupportedException before touching _list;
        /// reads are unaffected.
        /// </summary>
        private bool _readonly;


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal CalLockList(IList list, bool readOnly) {
            this._list = null;
            this._readonly = false;
            this._list = list;
            this._readonly = readOnly;
        }


        #region ICollection implementation

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(CalLock value) {
            if (_readonly) {
                throw new NotSupportedException("This collection is read-only and cannot be modified.");
            }
            // The proxy behind the CalLock is stored, not the CalLock itself, so the inner list
            // holds only proxies or nulls.
            _list.Add(UnwrapHelper(value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(CalLock value) {
            // The search runs on the unwrapped proxy, so the result depends on how the inner list
            // compares SettingsProxy objects, not on CalLock identity.
            return _list.Contains(UnwrapHelper(value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(CalLock value) {
            return _list.IndexOf(UnwrapHelper(value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(int index, CalLock value) {
            if (_readonly) {
            throw new NotSupportedException("This collection is read-only and cannot be modified.");
            }
            _list.Insert(index, UnwrapHelper(value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Remove(CalLock value) {
            if (_readonly) {
                throw new NotSupportedException("This collection is read-only and cannot be modified.");
            }
            // Membership is checked first because IList.Remove returns nothing; the result reports
            // whether an item was there to remove.
            bool contains = _list.Contains(UnwrapHelper(value));
            _list.Remove(UnwrapHelper(value));
            return contains;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(CalLock[] array, int index) {
            IEnumerator enumerator = GetEnumerator();
            // Copying stops at the end of the list or of the array, whichever comes first, so
            // surplus items are dropped rather than throwing; e.g. 5 items into a length-4 array
            // from index 2 copies only 2.
            while (enumerator.MoveNext() && index < array.Length) {
                // Items from GetEnumerator are already CalLock, so WrapHelper hands them back
                // unchanged.
                array.SetValue(WrapHelper(enumerator.Current), index++);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Collections.Generic.IEnumerator<CalLock> GetEnumerator() {
            // Wrapping happens per item when Current is read, so a new CalLock is built for each
            // stored proxy that is visited.
            return new CalLockEnumerator(_list.GetEnumerator(), new ItemWrapper(WrapHelper_CalLock));
        }
        #endregion

        #region IList implementation
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Add(object value) {
            if (_readonly)
            {
                throw new System.NotSupportedException("This collection is read-only and cannot be modified.");
            }
            // Returns the inner list's index of the new item, as the non-generic IList contract
            // expects.
            return _list.Add(UnwrapHelper(value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(object value) {
            return _list.Contains(UnwrapHelper(value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(object value) {
            return _list.IndexOf(UnwrapHelper(value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(int index, object value) {
            if (_readonly)
            throw new System.NotSupportedException("This collection is read-only and cannot be modified.");
            // A value that is neither SettingsProxy nor CalLock fails the cast in
            // UnwrapHelper_SettingsProxy with InvalidCastException.
            _list.Insert(index, UnwrapHelper(value));
        }

        object IList.this[int index] {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return WrapHelper(_list[index]);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (_readonly) {
                    throw new System.NotSupportedException("This collection is read-only and cannot be modified.");
                }
                _list[index] = UnwrapHelper(value);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove(object value) {
            if (_readonly) {
                throw new NotSupportedException("This collection is read-only and cannot be modified.");
            }
            _list.Remove(UnwrapHelper(value));
        }
        #endregion

        #region ICollection implementation

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(Array array, int index) {
            // Reads the raw inner list and wraps here, unlike the typed CopyTo, which gets
            // already-wrapped items from its enumerator.
            IEnumerator enumerator = _list.GetEnumerator();
            while (enumerator.MoveNext() && index < array.Length) {
                array.SetValue(WrapHelper(enumerator.Current), index++);
            }
        }


        #endregion

        #region Wrap / Unwrap helper methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object WrapHelper_CalLock(object a) {
            object b;
            // An already-wrapped item is returned as-is; anything else must be a SettingsProxy or
            // the cast throws InvalidCastException.
            if ((a is CalLock)) {
                b = a;
            }
            else {
                // A new CalLock is built around the proxy on every read.
                b = new CalLock(((SettingsProxy)(a)));
            }
            return b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object UnwrapHelper_SettingsProxy(object a) {
            object b;
            if ((a is SettingsProxy)) {
                b = a;
            }
            else {
                // Takes the proxy back out of the CalLock so that only proxies reach the inner
                // list.
                b = ((CalLock)(a)).Unwrap();
            }
            return b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private object WrapHelper(object a) {
            // Null short-circuits, so a null slot reads as null instead of reaching the cast.
            object a_ = (a != null) ? WrapHelper_CalLock(a) : (null);
            object a__1 = a_;
            return a__1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private object UnwrapHelper(object a) {
            // Null writes are stored as null without any conversion.
            object a_ = (a != null) ? UnwrapHelper_SettingsProxy(a) : (null);
            object a__1 = a_;
            return a__1;
        }
        #endregion

        public int Count {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _list.Count;
            }
        }

        public bool IsSynchronized {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _list.IsSynchronized;
            }
        }

        public object SyncRoot {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _list.SyncRoot;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRange(CalLockList coll) {
            // Each item is cloned before it is added, so the two lists share no items; Add also
            // applies this list's read-only check and throws on the first item.
            foreach (CalLock v in coll) {
                this.Add((CalLock)(v.Clone()));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear() {
            if (_readonly) {
                throw new NotSupportedException("This collection is read-only and cannot be modified.");
            }
            _list.Clear();
        }

        public bool IsFixedSize {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _list.IsFixedSize;
            }
        }

        //IList implementation
        public bool IsReadOnly {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _readonly;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAt(int index) {
            	if (_readonly)
				{
					throw new NotSupportedException("This collection is read-only and cannot be modified.");
				}
				// Removal by index needs no unwrapping, only the read-only check above.
				_list.RemoveAt(index);
        }

        public CalLock this[int index] {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // The cast cannot fail, because WrapHelper returns only a CalLock or null.
                return (CalLock)WrapHelper(_list[index]);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (_readonly) {
                    throw new NotSupportedException("This collection is read-only and cannot be modified.");
                }
                _list[index] = UnwrapHelper(value);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            // Non-generic enumeration uses the same wrap function, so both enumeration paths yield
            // CalLock items.
            return new WrappingEnumerator(_list.GetEnumerator(), new ItemWrapper(WrapHelper_CalLock));
        }

        // ICloneable
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Clone() {
            // Builds a fresh inner list, so the copy shares neither the list nor its items with
            // this one, and it keeps the read-only flag.
            ExtendedArrayList clone = new ExtendedArrayList();
            for (int i = 0;  i < Count; i++) {
                // Each CalLock is cloned and then unwrapped back to a proxy for storage; null
                // slots stay null.
                clone.Add(this[i] == null ? null : UnwrapHelper(this[i].Clone()));
            }
            object a__1 = new CalLockList(clone, _readonly);
            return a__1;
        }
    }


	/// <summary>
	/// Adapts a non-generic enumerator to IEnumerator&lt;CalLock&gt; by passing each non-null
	/// Current through the supplied wrap delegate.
	/// </summary>
	public class CalLockEnumerator : System.Collections.Generic.IEnumerator<CalLock> {

		private IEnumerator enumerator;
		private ItemWrapper wrap;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CalLockEnumerator(IEnumerator enumerator, ItemWrapper wrap) {
			this.enumerator = null;
			this.enumerator = enumerator;
			this.wrap = wrap;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected object WrapHelper(object o) {
			object b;
			// Null items skip the delegate and come out as null.
			if (o != null) b = wrap(o);
			else b = null;
			object a = b;
			return a;
		}

		public CalLock Current {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return (CalLock)WrapHelper(enumerator.Current);
			}
		}

		object System.Collections.IEnumerator.Current {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return WrapHelper(enumerator.Current);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool MoveNext() {
			return enumerator.MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Reset() {
			enumerator.Reset();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() {
			// Only the reference to the inner enumerator is dropped; later calls to MoveNext,
			// Reset or Current then throw NullReferenceException.
			enumerator = null;
		}

	}

}
