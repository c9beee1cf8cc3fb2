/*
 * Turns an untyped enumerator into one that yields DAVResource values. Each time Current is read,
 * the inner item goes through a supplied wrapping delegate; MoveNext and Reset go straight to the
 * inner enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace nsoftware.BribeNex
{
    public class DAVResourceEnumerator : IEnumerator<DAVResource>, IDisposable, IEnumerator
    {
        private IEnumerator inner;
        private FileTransfer.ItemWrapper wrap;

        internal DAVResourceEnumerator(IEnumerator enumerator, FileTransfer.ItemWrapper wrap)
        {
            this.inner = enumerator;
            this.wrap = wrap;
        }

        protected object WrapHelper(object o)
        {
            // A null item is returned as null and never reaches the wrapper delegate.
            return o != null ? wrap.Invoke(o) : null;
        }

        public DAVResource Current
        {
            get { return (DAVResource)WrapHelper(inner.Current); }
        }

        object IEnumerator.Current
        {
            get { return WrapHelper(inner.Current); }
        }

        public bool MoveNext()
        {
            return inner.MoveNext();
        }

        public void Reset()
        {
            inner.Reset();
        }

        public void Dispose()
        {
            // Only clears the reference; the inner enumerator itself is not disposed here.
            inner = null;
        }
    }
}
