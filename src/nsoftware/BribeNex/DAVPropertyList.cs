/*
 * Presents an untyped backing list as a list of DAVProperty objects, converting items at the
 * boundary in both directions. Items read out through the indexers, enumerators or CopyTo pass
 * through Wrap, which builds a new DAVProperty around each stored item that is not one already.
 * Items passed in go through Unwrap, which stores the DAVProperty's inner object instead. The
 * backing list is supplied by the creator and kept by reference, so changes made through this view
 * land in it. A read-only flag fixed at construction makes each mutating member throw
 * NotSupportedException before the backing list is touched, and DAVPropertyEnumerator applies the
 * same wrapping while walking it.
 */
using FileTransfer;

namespace nsoftware.BribeNex {

    /// <summary>
    /// A strongly-typed collection of <see cref="DAVProperty">DAVProperty</see> objects.
    /// </summary>
    public sealed class DAVPropertyList 
         : System.ICloneable, System.Collections.Generic.IList<DAVProperty>, System.Collections.IList
	{
        /// <summary>
        /// Holds the unwrapped items, and every count, index and equality test is delegated to it,
        /// so positions here match positions there one to one.
        /// </summary>
        private System.Collections.IList collection = null;
        /// <summary>
        /// Set once at construction. When true, each mutator throws before the backing list is
        /// touched, while reads still work.
        /// </summary>
        private bool readOnly = false;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal DAVPropertyList(System.Collections.IList list, bool readOnly) {
            this.collection = list;
            this.readOnly = readOnly;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Add(DAVProperty value) {
            // The read-only check comes first, so a rejected call leaves the backing list
            // unchanged.
            if (readOnly) throw new System.NotSupportedException("VjEU1WwEVyz6hjeNZsuG/Z82LYNb1vF29PQdWvrqPu3M=");
            collection.Add(Unwrap(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Contains(DAVProperty value) {
            // Searches for the unwrapped form of value, because the backing list stores inner
            // objects rather than the DAVProperty wrappers handed out by the getters.
            return collection.Contains(Unwrap(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int IndexOf(DAVProperty value) {
            return collection.IndexOf(Unwrap(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Insert(int index, DAVProperty value) {
            if (readOnly) throw new System.NotSupportedException("VjEU1WwEVyz6hjeNZsuG/Z82LYNb1vF29PQdWvrqPu3M=");
            collection.Insert(index, Unwrap(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Remove(DAVProperty value) {
            if (readOnly) throw new System.NotSupportedException("VjEU1WwEVyz6hjeNZsuG/Z82LYNb1vF29PQdWvrqPu3M=");
            // Contains is checked before removing because IList.Remove returns nothing. The result
            // tells the caller whether anything matched, for example false when value was never in
            // the list.
            bool contains = collection.Contains(Unwrap(value));
            collection.Remove(Unwrap(value));
            return contains;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CopyTo(DAVProperty[] array, int index) {
            // Enumerates through GetEnumerator, which already wraps each item. Wrap then returns
            // each one unchanged, because _Act passes DAVProperty values through.
            System.Collections.IEnumerator enumerator = GetEnumerator();
            // Copying stops at whichever runs out first, the list or the array, so a short array
            // receives only a prefix and no overflow exception is raised. For example, 5 items
            // copied into an array of length 4 starting at index 1 fill indexes 1, 2 and 3, which
            // is only the first 3 items.
            while ((enumerator.MoveNext() && (index < array.Length))) {
                array.SetValue(((DAVProperty) (Wrap(enumerator.Current))), index++); 
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Collections.Generic.IEnumerator<DAVProperty> GetEnumerator() {
            // Elements are wrapped lazily as they are read, by passing _Act as the ItemWrapper
            // delegate. Null elements are returned as null by the enumerator before the delegate
            // is reached.
            return new DAVPropertyEnumerator(collection.GetEnumerator(), new ItemWrapper(_Act));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int Add(object value) {
            if (readOnly) throw new System.NotSupportedException("VjEU1WwEVyz6hjeNZsuG/Z82LYNb1vF29PQdWvrqPu3M=");
            // Returns the position that the backing list reports for the new item.
            return collection.Add(Unwrap(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Contains(object value) {
            return collection.Contains(Unwrap(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int IndexOf(object value) {
            return collection.IndexOf(Unwrap(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Insert(int index, object value) {
            if (readOnly) throw new System.NotSupportedException("VjEU1WwEVyz6hjeNZsuG/Z82LYNb1vF29PQdWvrqPu3M=");
            collection.Insert(index, Unwrap(value));
        }

        object System.Collections.IList.this[int index] {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Wrap runs on every read, so two reads of the same index can yield two different
                // DAVProperty objects around one stored item.
                return Wrap(collection[index]);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (readOnly) throw new System.NotSupportedException("VjEU1WwEVyz6hjeNZsuG/Z82LYNb1vF29PQdWvrqPu3M=");
                collection[index] = Unwrap(value);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Remove(object value) {
            if (readOnly) throw new System.NotSupportedException("VjEU1WwEVyz6hjeNZsuG/Z82LYNb1vF29PQdWvrqPu3M=");
            collection.Remove(Unwrap(value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CopyTo(System.Array array, int index) {
            // Unlike the typed overload, this walks the backing list directly, so Wrap performs
            // the conversion here. SetValue throws if the array's element type cannot hold a
            // DAVProperty.
            System.Collections.IEnumerator enumerator = collection.GetEnumerator();
            while ((enumerator.MoveNext() && (index < array.Length))) {
                array.SetValue(((DAVProperty) (Wrap(enumerator.Current))), index++); 
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static object _Act(object o) {
            // Converts a stored item for output. A DAVProperty is returned as is, and anything
            // else is cast to WorkItem and wrapped, so a stored item of any other type raises
            // InvalidCastException.
            return ((o is DAVProperty) ? o : new DAVProperty(((WorkItem) (o))));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static object UnwrapItem(object o) {
            // The reverse of _Act, used for input. A WorkItem is stored as is, and anything else
            // is cast to DAVProperty and replaced by its inner object.
            return ((o is WorkItem) ? o : ((DAVProperty) (o)).Unwrap());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private object Wrap(object o) {
            // Null stays null, so empty slots survive a round trip instead of reaching the casts
            // in _Act.
            return ((object)o == null) ? null : _Act(o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private object Unwrap(object o) {
            // Mirrors Wrap: a null value is stored as null rather than being passed to UnwrapItem.
            return ((object)o == null) ? null : UnwrapItem(o);
        }

        /// <summary>
        /// The number of items in the collection.
        /// </summary>
        public int Count {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return collection.Count;
            }
        }

        /// <summary>
        /// If this is true, all methods on this instance are synchronized and mutually exclusive.
        /// </summary>
        public bool IsSynchronized {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reports the backing list's own setting. This class adds no locking of its own.
                return collection.IsSynchronized;
            }
        }

        /// <summary>
        /// Get the object for synchronized access to this instance.
        /// </summary>
        public object SyncRoot {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return collection.SyncRoot;
            }
        }

        /// <summary>
        /// Adds another collection's items to this one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddRange(DAVPropertyList coll) {
            // Each incoming item is cloned before it is added, so the two lists do not share
            // DAVProperty objects. On a read-only target the first Add throws, and a null coll
            // throws as soon as enumeration begins.
            foreach(DAVProperty obj in coll)
                Add((DAVProperty)obj.Clone());
        }

        /// <summary>
        /// Removes all objects from this instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Clear() {
            if (readOnly) throw new System.NotSupportedException("VjEU1WwEVyz6hjeNZsuG/Z82LYNb1vF29PQdWvrqPu3M=");
            collection.Clear();
        }

        /// <summary>
        /// Returns true if the collection is fixed size.
        /// </summary>
        public bool IsFixedSize {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return collection.IsFixedSize;
            }
        }

        /// <summary>
        /// If this is true, this instance is read-only.
        /// </summary>
        public bool IsReadOnly {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reflects the flag given at construction, not the backing list's own IsReadOnly.
                return this.readOnly;
            }
        }

        /// <summary>
        /// Removes the object at the specified index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveAt(int index) {
            if (readOnly) throw new System.NotSupportedException("VjEU1WwEVyz6hjeNZsuG/Z82LYNb1vF29PQdWvrqPu3M=");
            collection.RemoveAt(index);
        }

        public DAVProperty this[int index] {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The cast cannot fail, because Wrap yields only null or a DAVProperty.
                return (DAVProperty) Wrap(collection[index]);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (readOnly) throw new System.NotSupportedException("VjEU1WwEVyz6hjeNZsuG/Z82LYNb1vF29PQdWvrqPu3M=");
                collection[index] = Unwrap(value);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            // The non-generic path uses WrappingEnumerator with the same _Act delegate, so both
            // enumeration routes produce the same wrapped items.
            return new WrappingEnumerator(collection.GetEnumerator(), new ItemWrapper(_Act));
        }

        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object Clone() {
            // Builds a fresh backing list so the copy is independent of this one. Each item is
            // cloned and then unwrapped for storage, and null entries are kept as null at the same
            // index.
            System.Collections.IList cols = new ExtendedArrayList();
            for (int i = 0; i < Count; i++)
                cols.Add(this[i] == null ? null : Unwrap(this[i].Clone()));
            // The copy keeps this instance's read-only setting.
            return new DAVPropertyList(cols, this.readOnly);
        }
    }

    /// <summary>
    /// A strongly-typed enumerator for DAVPropertyList.
    /// </summary>
    public class DAVPropertyEnumerator : System.Collections.Generic.IEnumerator<DAVProperty>
    {
        /// <summary>
        /// Walks the backing list without conversion. Dispose clears it, after which MoveNext,
        /// Reset or Current throw NullReferenceException.
        /// </summary>
        private System.Collections.IEnumerator iter = null;
        /// <summary>
        /// The conversion delegate supplied by the list, applied to every non-null element.
        /// </summary>
        private ItemWrapper wrap;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal DAVPropertyEnumerator(System.Collections.IEnumerator enumerator, ItemWrapper wrap) {
            this.iter = enumerator;
            this.wrap = wrap;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected object WrapHelper(object o) {
            // Null elements are returned as null without calling the delegate.
            return (o == null) ? null : wrap(o);
        }

        /// <summary>
        /// The current <see cref="DAVProperty">DAVProperty</see> in the list.
        /// </summary>
        public DAVProperty Current {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Each read of Current wraps the element again, so reading it twice at one
                // position can yield two distinct DAVProperty objects.
                return (DAVProperty) WrapHelper(iter.Current);
            }
        }

        object System.Collections.IEnumerator.Current {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return WrapHelper(iter.Current);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool MoveNext() {
            return iter.MoveNext();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Reset() {
            iter.Reset();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose() {
            // Only drops the reference; the underlying enumerator itself is not disposed.
            iter = null;
        }
    }
}
