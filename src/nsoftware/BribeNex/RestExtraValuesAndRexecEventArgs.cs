/*
 * Defines the license check for the Rest component, a design-time editor that opens an about box,
 * an exception type for rexec failures, and the argument classes for the rexec connection, status,
 * error and output events. GetLicense takes one of two paths. At runtime with a saved key, it
 * builds a license from that key and stores the key on the Rest instance. Otherwise it looks up a
 * key, records it in the license context, and returns a license with no data. In each event class,
 * internal fields that code in the assembly can set back read-only public properties; the stdout
 * and stderr classes also decode their raw bytes on request using their Charset field.
 */
namespace nsoftware.BribeNex
{
    using System;
    using System.Text;
    using System.ComponentModel;
    using System.Net.Sockets;
    using System.Timers;
    using System.Runtime.Serialization;
    using System.Runtime.Versioning;

    /// <summary>
    /// License provider that the component model calls to validate Rest instances; it relies only
    /// on the context, type and instance it is given.
    /// </summary>
    internal sealed class RestExtraValues : LicenseProvider
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions)
        {
            // Cursor passed by reference to GetSavedKey; it starts at zero and is not read again
            // here.
            System.Int32 lookupState = 0;
            FileTransfer.LicenseInfo licenseInfo = null;
            System.String key;
            Rest rest;
            License result;
            // A null context skips every lookup and yields a null license.
            if (!(null == context))
            {
                if (context.UsageMode == LicenseUsageMode.Runtime)
                {
                    // At runtime the key must already have been saved in the context, for example
                    // by the design-time branch below; a missing key gives null and this block is
                    // skipped.
                    key = context.GetSavedLicenseKey(type, null);
                    if (!(key == null))
                    {
                        // The license data is the key with a fixed table string appended,
                        // converted to bytes with Encoding.Default, which depends on the machine's
                        // system code page.
                        licenseInfo = new FileTransfer.LicenseInfo(Encoding.Default.GetBytes(key + StringTable.StringTable.GetString(6876)));
                        // The instance is cast to Rest without a check, so a non-Rest instance
                        // throws InvalidCastException, and a null instance passes the cast but
                        // throws NullReferenceException on the next line.
                        rest = (Rest) instance;
                        rest.RuntimeLicense = key;
                    }
                    // A license built from a saved runtime key is returned at once, so the lookup
                    // below never runs in that case.
                    if (!(licenseInfo == null))
                    {
                        return licenseInfo;
                    }
                }
                // Reached in design-time mode, or at runtime when no key was saved, because
                // licenseInfo is still null in both cases.
                if (licenseInfo == null)
                {
                    key = null;
                    try
                    {
                        // Any exception from the lookup is discarded, so a failed lookup behaves
                        // the same as finding no key.
                        key = FileTransfer.LicenseKeyLookup.GetSavedKey(34, type, ref lookupState);
                    }
                    catch (System.Exception)
                    {
                    }
                    if (!(key == null))
                    {
                        // Storing the key in the context lets a later GetSavedLicenseKey call for
                        // this type return it, which feeds the runtime branch above.
                        context.SetSavedLicenseKey(type, key);
                    }
                }
                // This path returns a license built with null whether or not a key was found and
                // saved.
                result = new FileTransfer.LicenseInfo(null);
            }
            else
            {
                result = null;
            }
            return result;
        }
    }

    /// <summary>
    /// Marked ComVisible(false) so the editor is not exposed to COM clients.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutRestTypeEditor : FileTransfer.TypeEditorBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            // Hands the fixed number 34 and the designer's context, provider and value to
            // ShowAbout, and returns its result as the edited value.
            return ShowAbout(34, context, provider, value);
        }
    }

    /// <summary>
    /// The Serializable attribute, together with the protected serialization constructor, lets this
    /// exception be written out and rebuilt like its base class.
    /// </summary>
    [Serializable()]
    public class BribeNexRexecException : BribeNexException
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BribeNexRexecException() : base()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BribeNexRexecException(String msg) : base(msg)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BribeNexRexecException(String msg, Exception e) : base(msg, e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected BribeNexRexecException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Callers must hold the SerializationFormatter security permission; only the base class's
        /// data is written, because this class adds no fields.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Lets code in the assembly build the exception from an internal ErrorInfo, which the base
        /// constructor handles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal BribeNexRexecException(FileTransfer.ErrorInfo e) : base(e)
        {
        }
    }

    /// <summary>
    /// Carries a status code and a description when a connection is established; both default to 0
    /// and null until set.
    /// </summary>
    public class RexecConnectedEventArgs : EventArgs
    {
        /// <summary>
        /// Not read by any member of this class; the stdout and stderr classes use their Charset
        /// for decoding.
        /// </summary>
        internal String Charset;

        internal int _StatusCode;
        public int StatusCode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int result = _StatusCode;
                return result;
            }
        }

        internal String _Description;
        public String Description
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string result = _Description;
                return result;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RexecConnectedEventArgs()
        {
            Charset = null;
            _StatusCode = 0;
            _Description = null;
        }
    }

    /// <summary>
    /// Carries a connection event name, a status code and a description for status reports during
    /// the connection.
    /// </summary>
    public class RexecConnectionStatusEventArgs : EventArgs
    {
        internal String Charset;

        internal String _ConnectionEvent;
        public String ConnectionEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string result = _ConnectionEvent;
                return result;
            }
        }

        internal int _StatusCode;
        public int StatusCode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int result = _StatusCode;
                return result;
            }
        }

        internal String _Description;
        public String Description
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string result = _Description;
                return result;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RexecConnectionStatusEventArgs()
        {
            Charset = null;
            _ConnectionEvent = null;
            _StatusCode = 0;
            _Description = null;
        }
    }

    /// <summary>
    /// Carries a status code and a description when the connection ends.
    /// </summary>
    public class RexecDisconnectedEventArgs : EventArgs
    {
        internal String Charset;

        internal int _StatusCode;
        public int StatusCode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int result = _StatusCode;
                return result;
            }
        }

        internal String _Description;
        public String Description
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string result = _Description;
                return result;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RexecDisconnectedEventArgs()
        {
            Charset = null;
            _StatusCode = 0;
            _Description = null;
        }
    }

    /// <summary>
    /// Carries an error code and a description; its fields default to 0 and null.
    /// </summary>
    public class RexecErrorEventArgs : EventArgs
    {
        internal String Charset;

        internal int _ErrorCode;
        public int ErrorCode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                int result = _ErrorCode;
                return result;
            }
        }

        internal String _Description;
        public String Description
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                string result = _Description;
                return result;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RexecErrorEventArgs()
        {
            Charset = null;
            _ErrorCode = 0;
            _Description = null;
        }
    }

    /// <summary>
    /// Carries a chunk of the standard error stream as raw bytes, with an end-of-line flag.
    /// </summary>
    public class RexecStderrEventArgs : EventArgs
    {
        internal String Charset;

        /// <summary>
        /// Raw bytes are kept as received; Text decodes them on each read.
        /// </summary>
        internal byte[] _TextB;
        public byte[] TextB
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                byte[] result = _TextB;
                return result;
            }
        }

        public String Text
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Decodes on every call, with no cached result, so repeated reads repeat the work;
                // it uses whatever Charset is set at the time of the read.
                string result = FileTransfer.TextCodec.DecodeText(TextB, Charset);
                return result;
            }
        }

        /// <summary>
        /// Set by the code that raises the event; it is false by default.
        /// </summary>
        internal bool _EOL;
        public bool EOL
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                bool result = _EOL;
                return result;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RexecStderrEventArgs()
        {
            Charset = null;
            _TextB = null;
            _EOL = false;
        }
    }

    /// <summary>
    /// Carries a chunk of the standard output stream, matching the stderr class field for field.
    /// </summary>
    public class RexecStdoutEventArgs : EventArgs
    {
        internal String Charset;

        internal byte[] _TextB;
        public byte[] TextB
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                byte[] result = _TextB;
                return result;
            }
        }

        public String Text
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Decodes the stored bytes each time with the current Charset, exactly as the
                // stderr Text property does.
                string result = FileTransfer.TextCodec.DecodeText(TextB, Charset);
                return result;
            }
        }

        /// <summary>
        /// Like the stderr flag, starts false and is read-only to event handlers.
        /// </summary>
        internal bool _EOL;
        public bool EOL
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                bool result = _EOL;
                return result;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RexecStdoutEventArgs()
        {
            Charset = null;
            _TextB = null;
            _EOL = false;
        }
    }

}
