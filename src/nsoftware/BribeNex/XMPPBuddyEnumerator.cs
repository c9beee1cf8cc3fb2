/*
 * Adapts an untyped enumerator over raw list items into a typed XMPPBuddy enumerator. It passes
 * each non-null current item through the supplied wrapper delegate, while moving and resetting
 * stay with the inner enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace nsoftware.BribeNex
{
    public class XMPPBuddyEnumerator : IEnumerator<XMPPBuddy>, IDisposable, IEnumerator
    {
        private IEnumerator enumerator;
        private FileTransfer.ItemWrapper wrapper;

        internal XMPPBuddyEnumerator(IEnumerator enumerator, FileTransfer.ItemWrapper wrap)
        {
            this.enumerator = enumerator;
            wrapper = wrap;
        }

        /// <summary>
        /// Null items skip the wrapper, so a null slot in the list reads back as a null buddy
        /// instead of being handed to the delegate.
        /// </summary>
        protected object WrapHelper(object o)
        {
            return o != null ? wrapper(o) : null;
        }

        public XMPPBuddy Current
        {
            get { return (XMPPBuddy)WrapHelper(enumerator.Current); }
        }

        object IEnumerator.Current
        {
            get { return WrapHelper(enumerator.Current); }
        }

        public bool MoveNext()
        {
            return enumerator.MoveNext();
        }

        public void Reset()
        {
            enumerator.Reset();
        }

        public void Dispose()
        {
            enumerator = null;
        }
    }
}
