/*
 * Wraps one TextPart and forwards each operation to it. The value is read through Label and
 * written through SetFragment. Clone wraps a clone of the part in a new FormVar, and the
 * descriptive-property members defer to the part when it implements that interface. Dispose
 * disposes the part if it is disposable and then drops the reference.
 */
using System;
using System.ComponentModel;

namespace nsoftware.BribeNex
{
    /// <summary>
    /// A web-form field with a name and a value, backed by an internal TextPart; internal protocol
    /// errors are rethrown as BribeNexException.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FormVar : ICloneable, IDisposable, FileTransfer.IDescriptiveProps
    {
        private FileTransfer.TextPart part;

        public FormVar()
        {
            part = new FileTransfer.TextPart();
        }

        public FormVar(string name, string value)
        {
            part = new FileTransfer.TextPart(name, value);
        }

        /// <summary>
        /// Adopts the given part without copying, so this wrapper and its creator share it; Unwrap
        /// hands back that same instance.
        /// </summary>
        internal FormVar(FileTransfer.TextPart obj)
        {
            part = obj;
        }

        internal FileTransfer.TextPart Unwrap()
        {
            return part;
        }

        /// <summary>
        /// Name is kept in the part's path; a ProtocolException from getting or setting it is
        /// wrapped as BribeNexException.
        /// </summary>
        [DefaultValue("")]
        public string Name
        {
            get
            {
                try
                {
                    return part.Path2();
                }
                catch (FileTransfer.ProtocolException e)
                {
                    throw new BribeNexException(e);
                }
            }
            set
            {
                try
                {
                    part.SetPath(value);
                }
                catch (FileTransfer.ProtocolException e)
                {
                    throw new BribeNexException(e);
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
                    return part.Label();
                }
                catch (FileTransfer.ProtocolException e)
                {
                    throw new BribeNexException(e);
                }
            }
            // As with Name, a ProtocolException from reading or writing the value is rethrown as a
            // BribeNexException built from the original exception.
            set
            {
                try
                {
                    part.SetFragment(value);
                }
                catch (FileTransfer.ProtocolException e)
                {
                    throw new BribeNexException(e);
                }
            }
        }

        public void Dispose()
        {
            // The part is disposed only if it implements IDisposable, but the reference is cleared
            // in either case.
            IDisposable disposable = (object)part as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            part = null;
        }

        public object Clone()
        {
            return new FormVar((FileTransfer.TextPart)part.Clone());
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public string[] GetDescriptiveProps()
        {
            // When the part lacks IDescriptiveProps, an empty array is reported here;
            // GetShouldSerialize likewise falls back to false.
            FileTransfer.IDescriptiveProps props = part as FileTransfer.IDescriptiveProps;
            if (props != null)
            {
                return props.GetDescriptiveProps();
            }
            return new string[0];
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool GetShouldSerialize()
        {
            FileTransfer.IDescriptiveProps props = part as FileTransfer.IDescriptiveProps;
            if (props != null)
            {
                return props.GetShouldSerialize();
            }
            return false;
        }
    }
}
