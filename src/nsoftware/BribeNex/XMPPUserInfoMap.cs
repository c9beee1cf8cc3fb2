/*
 * Presents an untyped dictionary of FileTransfer.TextPair records as a dictionary of XMPPUserInfo
 * values keyed by object. Values are unwrapped to their pair on the way in and wrapped in a new
 * XMPPUserInfo on the way out, while keys pass through untouched. Keys and Values return wrapper
 * collections built over the inner map's own key and value collections, and both enumerators wrap
 * each entry with the same WrapItem. There is no read-only flag of its own; IsReadOnly reports the
 * inner map's setting.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace nsoftware.BribeNex
{
    public sealed class XMPPUserInfoMap : ICloneable, IDictionary<object, XMPPUserInfo>, ICollection<KeyValuePair<object, XMPPUserInfo>>, IEnumerable<KeyValuePair<object, XMPPUserInfo>>, IEnumerable
    {
        /// <summary>
        /// Kept by reference from the constructor, so changes are visible to any other holder of
        /// this dictionary; only Clone builds a separate Hashtable.
        /// </summary>
        private IDictionary innerMap;

        internal XMPPUserInfoMap(IDictionary map)
        {
            innerMap = map;
        }

        public void Add(object key, XMPPUserInfo value)
        {
            // Duplicate keys are handled by innerMap.Add, and a null value is stored as null.
            innerMap.Add(key, UnwrapValue(value));
        }

        public void Add(KeyValuePair<object, XMPPUserInfo> item)
        {
            Add(item.Key, item.Value);
        }

        public bool ContainsKey(object key)
        {
            return innerMap.Contains(key);
        }

        public bool Contains(KeyValuePair<object, XMPPUserInfo> item)
        {
            return innerMap.Contains(item.Key);
        }

        public ICollection<object> Keys
        {
            get { return new FileTransfer.KeyCollectionWrapper(innerMap.Keys, true); }
        }

        public bool Remove(object key)
        {
            // Checked before removing because IDictionary.Remove returns nothing.
            bool found = ContainsKey(key);
            innerMap.Remove(key);
            return found;
        }

        public bool TryGetValue(object key, out XMPPUserInfo value)
        {
            bool found = ContainsKey(key);
            // The indexer runs even when the key is absent, so value becomes whatever the inner
            // map gives for a missing key, wrapped; only the returned bool says whether the key
            // was present.
            value = this[key];
            return found;
        }

        public void CopyTo(KeyValuePair<object, XMPPUserInfo>[] array, int index)
        {
            // There is no bounds check, so SetValue throws IndexOutOfRangeException once index
            // reaches the array's length.
            IEnumerator enumerator = GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<object, XMPPUserInfo> entry = (KeyValuePair<object, XMPPUserInfo>)enumerator.Current;
                    array.SetValue(entry, index++);
                }
            }
            finally
            {
                // Runs in finally, so the enumerator is released even when a copy fails part-way;
                // it is disposed only if it implements IDisposable.
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        public bool Remove(KeyValuePair<object, XMPPUserInfo> item)
        {
            bool found = ContainsKey(item.Key);
            innerMap.Remove(item.Key);
            return found;
        }

        IEnumerator<KeyValuePair<object, XMPPUserInfo>> IEnumerable<KeyValuePair<object, XMPPUserInfo>>.GetEnumerator()
        {
            // The generic and non-generic enumerators are different wrapper types but share
            // WrapItem, so both produce XMPPUserInfo values.
            return new XMPPUserInfoMapEnumerator(innerMap.GetEnumerator(), new FileTransfer.ItemWrapper(WrapItem));
        }

        public ICollection<XMPPUserInfo> Values
        {
            get { return new XMPPUserInfoList(innerMap.Values, true); }
        }

        public IEnumerator GetEnumerator()
        {
            return new FileTransfer.DictionaryEnumeratorWrapper(innerMap.GetEnumerator(), new FileTransfer.ItemWrapper(WrapItem));
        }

        private static object WrapItem(object item)
        {
            if (item is XMPPUserInfo)
            {
                return item;
            }
            // A value that is neither a TextPair nor an XMPPUserInfo makes this cast throw
            // InvalidCastException.
            return new XMPPUserInfo((FileTransfer.TextPair)item);
        }

        private static object UnwrapItem(object item)
        {
            if (item is FileTransfer.TextPair)
            {
                return item;
            }
            return ((XMPPUserInfo)item).Unwrap();
        }

        private object WrapValue(object item)
        {
            return item != null ? WrapItem(item) : null;
        }

        private object UnwrapValue(object item)
        {
            return item != null ? UnwrapItem(item) : null;
        }

        public void Clear()
        {
            innerMap.Clear();
        }

        public bool IsReadOnly
        {
            get { return innerMap.IsReadOnly; }
        }

        public XMPPUserInfo this[object key]
        {
            get
            {
                // When the stored value is a pair, each read builds a new XMPPUserInfo over it, so
                // edits through the result reach the map, but two reads give different objects.
                return (XMPPUserInfo)WrapValue(innerMap[key]);
            }
            set
            {
                // A null value is stored as null rather than being unwrapped.
                innerMap[key] = UnwrapValue(value);
            }
        }

        public int Count
        {
            get { return innerMap.Count; }
        }

        /// <summary>
        /// Each value is cloned into a new Hashtable while the keys are shared. A null value stays
        /// null.
        /// </summary>
        public object Clone()
        {
            Hashtable copy = new Hashtable();
            // Each entry is read twice through the indexer, building two wrappers, before the
            // clone is unwrapped back to a pair for the copy.
            foreach (object key in Keys)
            {
                copy.Add(key, this[key] == null ? null : UnwrapValue(this[key].Clone()));
            }
            return new XMPPUserInfoMap(copy);
        }
    }
}
