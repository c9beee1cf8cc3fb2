/*
 * Presents a plain, untyped enumerator as a typed sequence of ODataEntryLink by running each
 * element through a conversion delegate supplied by the caller. The list class below creates it
 * with its Unwrap method. MoveNext and Reset go straight to the inner enumerator, and Current
 * converts on every read.
 */
namespace nsoftware.BribeNex {
    using System.Collections.Generic;
    using System.Collections;
    using System;
    using FileTransfer;

    public class ODataEntryLinkEnumerator : IEnumerator<ODataEntryLink>, IDisposable {

        #region Helper Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal ODataEntryLinkEnumerator(IEnumerator enumerator, ItemWrapper wrap) {
            _enum = null;

            _enum = enumerator;
            _wrap = wrap;
        }

        /// <summary>
        /// Null elements skip the delegate and come back as null, so the delegate never receives
        /// null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected object WrapHelper(object o) {
            return o != null ? _wrap(o) : null;
        }

        #endregion


        #region IEnumerator Members

        public ODataEntryLink Current {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get {
                // The conversion runs again on each read, so two reads of Current at the same
                // position may return different objects.
                return (ODataEntryLink)WrapHelper(_enum.Current);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void Dispose() {
            // Only the reference is dropped and the inner enumerator is not disposed here; later
            // calls on this object reach a null field.
            _enum = null;
        }
        
        #endregion

        #region IEnumerator Members

        object System.Collections.IEnumerator.Current {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return WrapHelper(_enum.Current); }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public bool MoveNext() {
            return _enum.MoveNext();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void Reset() {
            _enum.Reset();
        }

        #endregion

        #region Private Members
        private IEnumerator _enum;
        private ItemWrapper _wrap;

        #endregion
    }

}
