/*
 * Wraps a FileTransfer.TextPair as a public field/value record that property grids can expand.
 * Field and Value read and write the pair's first and second text, and Dispose releases the pair
 * and drops it. The internal constructor and Unwrap let the collection classes hand the same pair
 * in and out without copying, while Clone gives a new wrapper over a cloned pair.
 */
using System;
using System.ComponentModel;

namespace nsoftware.BribeNex
{
    /// <summary>
    /// ExpandableObjectConverter lets a property grid show Field and Value as child rows of this
    /// object.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class XMPPUserInfo : ICloneable, IDisposable, FileTransfer.IDescriptiveProps
    {
        /// <summary>
        /// Becomes null after Dispose, after which Field, Value and Clone have no pair to work on.
        /// </summary>
        private FileTransfer.TextPair pair;

        public XMPPUserInfo()
        {
            pair = new FileTransfer.TextPair();
        }

        public XMPPUserInfo(string field, string value)
        {
            pair = new FileTransfer.TextPair(field, value);
        }

        /// <summary>
        /// Keeps the given pair by reference, so edits through this wrapper change the record held
        /// by whichever collection supplied it.
        /// </summary>
        internal XMPPUserInfo(FileTransfer.TextPair obj)
        {
            pair = obj;
        }

        internal FileTransfer.TextPair Unwrap()
        {
            return pair;
        }

        [DefaultValue("")]
        public string Field
        {
            // Errors from the internal record are rethrown as BribeNexException, so callers only
            // have to handle the public exception type.
            get
            {
                try
                {
                    return pair.GetFirst();
                }
                catch (FileTransfer.ProtocolException ex)
                {
                    throw new BribeNexException(ex);
                }
            }
            set
            {
                try
                {
                    pair.SetFirst(value);
                }
                catch (FileTransfer.ProtocolException ex)
                {
                    throw new BribeNexException(ex);
                }
            }
        }

        [DefaultValue("")]
        public string Value
        {
            get
            {
                try
                {
                    return pair.GetSecond();
                }
                catch (FileTransfer.ProtocolException ex)
                {
                    throw new BribeNexException(ex);
                }
            }
            set
            {
                try
                {
                    pair.SetSecond(value);
                }
                catch (FileTransfer.ProtocolException ex)
                {
                    throw new BribeNexException(ex);
                }
            }
        }

        public void Dispose()
        {
            // The pair is disposed only when its type implements IDisposable; the reference is
            // cleared either way, so a second Dispose call does nothing.
            if (pair != null && (object)pair is IDisposable)
            {
                ((IDisposable)(object)pair).Dispose();
            }
            pair = null;
        }

        public object Clone()
        {
            // Clones the pair as well, so the copy and the original can be edited independently.
            return new XMPPUserInfo((FileTransfer.TextPair)pair.Clone());
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public string[] GetDescriptiveProps()
        {
            // When the pair does not describe its own properties, this falls back to an empty
            // array, and GetShouldSerialize below falls back to false.
            if ((object)pair is FileTransfer.IDescriptiveProps)
            {
                return ((FileTransfer.IDescriptiveProps)(object)pair).GetDescriptiveProps();
            }
            return new string[0];
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool GetShouldSerialize()
        {
            if ((object)pair is FileTransfer.IDescriptiveProps)
            {
                return ((FileTransfer.IDescriptiveProps)(object)pair).GetShouldSerialize();
            }
            return false;
        }
    }
}
