/*
 * Presents an untyped inner list of FileTransfer.DownloadItem records as a list of XMPPBuddy
 * objects. Values going in are unwrapped to their inner record, and values coming out are wrapped
 * in a new XMPPBuddy unless they already are one. Every mutating member first checks the readOnly
 * flag and throws NotSupportedException when it is set, while reads, Count and the synchronization
 * properties pass straight through to the inner list. Enumerators and CopyTo apply the same
 * wrapping, and Clone builds a copy whose records come from each buddy's own Clone.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace nsoftware.BribeNex
{
    public sealed class XMPPBuddyList : ICloneable, IList<XMPPBuddy>, ICollection<XMPPBuddy>, IEnumerable<XMPPBuddy>, IList, ICollection, IEnumerable
    {
        /// <summary>
        /// The list passed to the constructor is kept by reference, so changes made here and
        /// through any other holder of that list are visible to both.
        /// </summary>
        private IList innerList;
        /// <summary>
        /// Fixed at construction, and checked by every member that changes the list, including both
        /// indexer setters and AddRange through Add.
        /// </summary>
        private bool readOnly;

        internal XMPPBuddyList(IList list, bool readOnly)
        {
            innerList = list;
            this.readOnly = readOnly;
        }

        public void Add(XMPPBuddy value)
        {
            if (readOnly)
            {
                throw new NotSupportedException(StringTable.StringTable.GetString(284716));
            }
            innerList.Add(UnwrapValue(value));
        }

        public bool Contains(XMPPBuddy value)
        {
            return innerList.Contains(UnwrapValue(value));
        }

        public int IndexOf(XMPPBuddy value)
        {
            return innerList.IndexOf(UnwrapValue(value));
        }

        public void Insert(int index, XMPPBuddy value)
        {
            if (readOnly)
            {
                throw new NotSupportedException(StringTable.StringTable.GetString(284716));
            }
            innerList.Insert(index, UnwrapValue(value));
        }

        public bool Remove(XMPPBuddy value)
        {
            if (readOnly)
            {
                throw new NotSupportedException(StringTable.StringTable.GetString(284716));
            }
            // The bool result comes from this Contains check made first, because the non-generic
            // IList.Remove returns nothing.
            bool found = innerList.Contains(UnwrapValue(value));
            innerList.Remove(UnwrapValue(value));
            return found;
        }

        public void CopyTo(XMPPBuddy[] array, int index)
        {
            IEnumerator enumerator = GetEnumerator();
            // Stops once the array is full, so surplus items are left out without an error; for
            // example, 5 items copied at index 3 into a length-6 array fill slots 3 to 5 and leave
            // two uncopied.
            while (enumerator.MoveNext() && index < array.Length)
            {
                array.SetValue(WrapValue(enumerator.Current), index++);
            }
        }

        public IEnumerator<XMPPBuddy> GetEnumerator()
        {
            // Each Current is built from the inner record at read time through WrapItem, so two
            // passes over the list yield different XMPPBuddy objects for the same record.
            return new XMPPBuddyEnumerator(innerList.GetEnumerator(), new FileTransfer.ItemWrapper(WrapItem));
        }

        public int Add(object value)
        {
            if (readOnly)
            {
                throw new NotSupportedException(StringTable.StringTable.GetString(284716));
            }
            // Returns the position the inner list reports for the new element.
            return innerList.Add(UnwrapValue(value));
        }

        public bool Contains(object value)
        {
            return innerList.Contains(UnwrapValue(value));
        }

        public int IndexOf(object value)
        {
            return innerList.IndexOf(UnwrapValue(value));
        }

        public void Insert(int index, object value)
        {
            if (readOnly)
            {
                throw new NotSupportedException(StringTable.StringTable.GetString(284716));
            }
            innerList.Insert(index, UnwrapValue(value));
        }

        object IList.this[int index]
        {
            get
            {
                return WrapValue(innerList[index]);
            }
            set
            {
                if (readOnly)
                {
                    throw new NotSupportedException(StringTable.StringTable.GetString(284716));
                }
                innerList[index] = UnwrapValue(value);
            }
        }

        public void Remove(object value)
        {
            if (readOnly)
            {
                throw new NotSupportedException(StringTable.StringTable.GetString(284716));
            }
            innerList.Remove(UnwrapValue(value));
        }

        public void CopyTo(Array array, int index)
        {
            // Reads the inner list directly and wraps each item, so the array receives XMPPBuddy
            // objects or nulls rather than raw records.
            IEnumerator enumerator = innerList.GetEnumerator();
            while (enumerator.MoveNext() && index < array.Length)
            {
                array.SetValue(WrapValue(enumerator.Current), index++);
            }
        }

        /// <summary>
        /// An item that is already an XMPPBuddy is returned as is; any other item is cast to
        /// DownloadItem, so an unrelated type throws InvalidCastException.
        /// </summary>
        private static object WrapItem(object item)
        {
            if (item is XMPPBuddy)
            {
                return item;
            }
            return new XMPPBuddy((FileTransfer.DownloadItem)item);
        }

        /// <summary>
        /// Mirror of WrapItem: records pass through unchanged, and anything else must be an
        /// XMPPBuddy, which hands back its inner record.
        /// </summary>
        private static object UnwrapItem(object item)
        {
            if (item is FileTransfer.DownloadItem)
            {
                return item;
            }
            return ((XMPPBuddy)item).Unwrap();
        }

        /// <summary>
        /// Null stays null in both directions, so the list can store and return null entries.
        /// </summary>
        private object WrapValue(object item)
        {
            return item != null ? WrapItem(item) : null;
        }

        private object UnwrapValue(object item)
        {
            return item != null ? UnwrapItem(item) : null;
        }

        public int Count
        {
            get { return innerList.Count; }
        }

        public bool IsSynchronized
        {
            get { return innerList.IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return innerList.SyncRoot; }
        }

        public void AddRange(XMPPBuddyList coll)
        {
            // If this list is read-only, the first Add throws before anything is added; an empty
            // coll never reaches Add, so nothing throws.
            foreach (XMPPBuddy buddy in coll)
            {
                // Each buddy is cloned before it is added, so this list gets its own records
                // instead of sharing those of coll.
                Add((XMPPBuddy)buddy.Clone());
            }
        }

        public void Clear()
        {
            if (readOnly)
            {
                throw new NotSupportedException(StringTable.StringTable.GetString(284716));
            }
            innerList.Clear();
        }

        public bool IsFixedSize
        {
            get { return innerList.IsFixedSize; }
        }

        public bool IsReadOnly
        {
            get { return readOnly; }
        }

        public void RemoveAt(int index)
        {
            if (readOnly)
            {
                throw new NotSupportedException(StringTable.StringTable.GetString(284716));
            }
            innerList.RemoveAt(index);
        }

        public XMPPBuddy this[int index]
        {
            get
            {
                return (XMPPBuddy)WrapValue(innerList[index]);
            }
            set
            {
                if (readOnly)
                {
                    throw new NotSupportedException(StringTable.StringTable.GetString(284716));
                }
                innerList[index] = UnwrapValue(value);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // The non-generic path uses a different enumerator type but the same WrapItem, so both
            // enumerations yield the same kind of objects.
            return new FileTransfer.WrappingEnumerator(innerList.GetEnumerator(), new FileTransfer.ItemWrapper(WrapItem));
        }

        public object Clone()
        {
            // The copy is always an ExtendedArrayList, whatever list type backs this one, and it
            // keeps the readOnly flag.
            FileTransfer.ExtendedArrayList copy = new FileTransfer.ExtendedArrayList();
            for (int i = 0; i < Count; i++)
            {
                // Each element is read through the typed indexer, cloned, then unwrapped back to a
                // record, so the copy holds its own records; a null entry stays null.
                copy.Add(this[i] == null ? null : UnwrapValue(this[i].Clone()));
            }
            return new XMPPBuddyList(copy, readOnly);
        }
    }
}
