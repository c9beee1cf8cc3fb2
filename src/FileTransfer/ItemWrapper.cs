namespace FileTransfer
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>Turns an engine record into the public item that stands for it (or back).</summary>
    internal delegate object ItemWrapper(object item);

    /// <summary>The property names a designer shows for an item, and whether it is worth saving.</summary>
    internal interface IDescriptiveProps
    {
        string[] GetDescriptiveProps();

        bool GetShouldSerialize();
    }

    /// <summary>Enumerates a list of engine records as their public items.</summary>
    internal sealed class WrappingEnumerator : IEnumerator
    {
        private readonly IEnumerator inner;
        private readonly ItemWrapper wrap;

        public WrappingEnumerator(IEnumerator inner, ItemWrapper wrap)
        {
            this.inner = inner;
            this.wrap = wrap;
        }

        public object Current
        {
            get
            {
                object item = this.inner.Current;
                return (item != null) ? this.wrap(item) : null;
            }
        }

        public bool MoveNext() { return this.inner.MoveNext(); }

        public void Reset() { this.inner.Reset(); }
    }

    /// <summary>Enumerates a table of engine records, giving each value as its public item.</summary>
    internal sealed class DictionaryEnumeratorWrapper : IDictionaryEnumerator
    {
        private readonly IDictionaryEnumerator inner;
        private readonly ItemWrapper wrap;

        public DictionaryEnumeratorWrapper(IDictionaryEnumerator inner, ItemWrapper wrap)
        {
            this.inner = inner;
            this.wrap = wrap;
        }

        public DictionaryEntry Entry
        {
            get
            {
                DictionaryEntry entry = this.inner.Entry;
                return new DictionaryEntry(entry.Key, (entry.Value != null) ? this.wrap(entry.Value) : null);
            }
        }

        public object Key { get { return this.inner.Key; } }

        public object Value { get { return this.Entry.Value; } }

        public object Current { get { return this.Entry; } }

        public bool MoveNext() { return this.inner.MoveNext(); }

        public void Reset() { this.inner.Reset(); }
    }

    /// <summary>The keys of a table as a collection; when read-only, changes throw.</summary>
    internal sealed class KeyCollectionWrapper : ICollection<object>
    {
        private readonly ICollection keys;
        private readonly bool readOnly;

        public KeyCollectionWrapper(ICollection keys, bool readOnly)
        {
            this.keys = keys;
            this.readOnly = readOnly;
        }

        public int Count { get { return this.keys.Count; } }

        public bool IsReadOnly { get { return this.readOnly; } }

        public void Add(object item) { throw new NotSupportedException(); }

        public void Clear() { throw new NotSupportedException(); }

        public bool Remove(object item) { throw new NotSupportedException(); }

        public bool Contains(object item)
        {
            foreach (object key in this.keys)
            {
                if (object.Equals(key, item))
                {
                    return true;
                }
            }
            return false;
        }

        public void CopyTo(object[] array, int index) { this.keys.CopyTo(array, index); }

        public IEnumerator<object> GetEnumerator()
        {
            foreach (object key in this.keys)
            {
                yield return key;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() { return this.keys.GetEnumerator(); }
    }
}
