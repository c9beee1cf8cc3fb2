/*
 * Presents an untyped inner list of item snapshots as a typed list of DAVResource, converting
 * values at the boundary. Values going in are unwrapped to their snapshot, values coming out are
 * wrapped as DAVResource, and null passes through both ways unchanged. Every mutating member first
 * checks the read-only flag given at construction and throws NotSupportedException when it is set.
 * Count and the synchronization and fixed-size properties come straight from the inner list. Clone
 * and AddRange clone each resource rather than sharing it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace nsoftware.BribeNex
{
    public sealed class DAVResourceList : ICloneable, IList<DAVResource>, IList
    {
        private IList items;
        private bool readOnly;

        /// <summary>
        /// The given list is stored as is, not copied, so changes made through this wrapper and
        /// through the caller's reference affect the same items.
        /// </summary>
        internal DAVResourceList(IList list, bool readOnly)
        {
            this.items = list;
            this.readOnly = readOnly;
        }

        private void EnsureWritable()
        {
            if (readOnly)
            {
                throw new NotSupportedException(StringTable.StringTable.GetString(284716));
            }
        }

        public void Add(DAVResource value)
        {
            EnsureWritable();
            items.Add(ToInner(value));
        }

        public bool Contains(DAVResource value)
        {
            return items.Contains(ToInner(value));
        }

        public int IndexOf(DAVResource value)
        {
            return items.IndexOf(ToInner(value));
        }

        public void Insert(int index, DAVResource value)
        {
            EnsureWritable();
            items.Insert(index, ToInner(value));
        }

        public bool Remove(DAVResource value)
        {
            EnsureWritable();
            // IList.Remove returns nothing, so Contains is checked first to report whether an
            // equal snapshot was present before removal.
            bool found = items.Contains(ToInner(value));
            items.Remove(ToInner(value));
            return found;
        }

        public void CopyTo(DAVResource[] array, int index)
        {
            IEnumerator enumerator = GetEnumerator();
            // Copying stops when the array is full, so surplus items are left out without an
            // error: five items copied into a three-slot array from index 1 fill only slots 1 and
            // 2.
            while (enumerator.MoveNext() && index < array.Length)
            {
                // The enumerator already yields wrapped resources, and ToOuter passes a
                // DAVResource through unchanged.
                array.SetValue(ToOuter(enumerator.Current), index++);
            }
        }

        public IEnumerator<DAVResource> GetEnumerator()
        {
            return new DAVResourceEnumerator(items.GetEnumerator(), new FileTransfer.ItemWrapper(WrapItem));
        }

        public int Add(object value)
        {
            EnsureWritable();
            return items.Add(ToInner(value));
        }

        public bool Contains(object value)
        {
            return items.Contains(ToInner(value));
        }

        public int IndexOf(object value)
        {
            return items.IndexOf(ToInner(value));
        }

        public void Insert(int index, object value)
        {
            EnsureWritable();
            items.Insert(index, ToInner(value));
        }

        object IList.this[int index]
        {
            get
            {
                return ToOuter(items[index]);
            }
            set
            {
                EnsureWritable();
                items[index] = ToInner(value);
            }
        }

        public void Remove(object value)
        {
            EnsureWritable();
            items.Remove(ToInner(value));
        }

        public void CopyTo(Array array, int index)
        {
            IEnumerator enumerator = items.GetEnumerator();
            while (enumerator.MoveNext() && index < array.Length)
            {
                array.SetValue(ToOuter(enumerator.Current), index++);
            }
        }

        /// <summary>
        /// An existing DAVResource is returned as is. Any other non-null item is cast to
        /// ItemSnapshot, and the cast throws InvalidCastException if it is something else.
        /// </summary>
        private static object WrapItem(object item)
        {
            if (item is DAVResource)
            {
                return item;
            }
            return new DAVResource((FileTransfer.ItemSnapshot)item);
        }

        /// <summary>
        /// This is the mirror of WrapItem: a snapshot passes through, and anything else must be a
        /// DAVResource, whose Unwrap supplies the snapshot.
        /// </summary>
        private static object UnwrapItem(object item)
        {
            if (item is FileTransfer.ItemSnapshot)
            {
                return item;
            }
            return ((DAVResource)item).Unwrap();
        }

        private object ToOuter(object item)
        {
            return item != null ? WrapItem(item) : null;
        }

        private object ToInner(object item)
        {
            return item != null ? UnwrapItem(item) : null;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public bool IsSynchronized
        {
            get { return items.IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return items.SyncRoot; }
        }

        /// <summary>
        /// Each item is added through Add, so a read-only target throws on the first item, while an
        /// empty source adds nothing and never checks the flag.
        /// </summary>
        public void AddRange(DAVResourceList coll)
        {
            foreach (DAVResource resource in coll)
            {
                Add((DAVResource)resource.Clone());
            }
        }

        public void Clear()
        {
            EnsureWritable();
            items.Clear();
        }

        public bool IsFixedSize
        {
            get { return items.IsFixedSize; }
        }

        public bool IsReadOnly
        {
            get { return readOnly; }
        }

        public void RemoveAt(int index)
        {
            EnsureWritable();
            items.RemoveAt(index);
        }

        public DAVResource this[int index]
        {
            get
            {
                return (DAVResource)ToOuter(items[index]);
            }
            set
            {
                EnsureWritable();
                items[index] = ToInner(value);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Non-generic enumeration uses a different enumerator type but the same WrapItem
            // conversion.
            return new FileTransfer.WrappingEnumerator(items.GetEnumerator(), new FileTransfer.ItemWrapper(WrapItem));
        }

        public object Clone()
        {
            FileTransfer.ExtendedArrayList copy = new FileTransfer.ExtendedArrayList();
            // Each element is wrapped by the indexer, cloned, and unwrapped back to a snapshot,
            // while null slots stay null. The copy keeps this list's read-only flag.
            for (int i = 0; i < Count; i++)
            {
                copy.Add(this[i] == null ? null : ToInner(this[i].Clone()));
            }
            return new DAVResourceList(copy, readOnly);
        }
    }
}
