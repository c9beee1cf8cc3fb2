using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace nsoftware.BribeNex {
    /// <summary>
    /// Strongly-typed collection enumerator.
    /// </summary>
    public class CalTimezoneEnumerator : IEnumerator<CalTimezone>, IEnumerator {
        /// <summary>
        /// This is the enumerator from the backing list. Its items are raw until passed through
        /// _wrap.
        /// </summary>
        private IEnumerator _enumerator;
        private FileTransfer.ItemWrapper _wrap;

        /// <summary>Base constructor; wraps enumerator object.</summary>
        /// <param name="enumerator">Enumerator object to be wrapped.</param>
        /// <param name="wrap">Wrapper delegate.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal CalTimezoneEnumerator(IEnumerator enumerator, FileTransfer.ItemWrapper wrap) {
            _enumerator = null;
            this._enumerator = enumerator;
            this._wrap = wrap;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected object WrapHelper(Object o) {
            Object o_b;
            // Null items bypass the delegate, so _wrap never receives null.
            if ((null != o)) {
                o_b = _wrap(o);
            } else {
                o_b = null;
            }
            Object o_c = o_b;
            return o_c;
        }
        /// <summary> Gets the current element in the collection. </summary>
        public CalTimezone Current {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // If the delegate returns something other than CalTimezone, this cast throws
                // InvalidCastException.
                CalTimezone c = (CalTimezone)WrapHelper(_enumerator.Current);
                return c;
            }
        }
        object IEnumerator.Current {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                object c = this.WrapHelper(_enumerator.Current);
                return c;
            }
        }
        /// <summary>Advances the enumerator to the next element of the collection.</summary>
        /// <returns>True if the enumerator was successfully advanced to the next element; false if the enumerator has passed the end of the collection.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool MoveNext() {
            // Movement and Reset follow the wrapped enumerator. For example, Reset throws if that
            // enumerator does not support it.
            Boolean c = _enumerator.MoveNext();
            return c;
        }
        /// <summary>Sets the enumerator to its initial position, which is before the first element in the collection.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset() {
            _enumerator.Reset();
        }

        /// <summary>Releases the wrapped enumerator.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose() {
            // Only the reference is dropped; the wrapped enumerator is not disposed. Any later
            // member call throws NullReferenceException.
            _enumerator = null;
        }
    }
}
