namespace nsoftware.BribeNex
{
    using FileTransfer;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Text;
    using System.Windows.Forms;

    internal sealed class IpdaemonExtraValues : LicenseProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            int num2 = 0;
            FileTransfer.LicenseKey k = null;
            if (context != null)
            {
                if (context.UsageMode == LicenseUsageMode.Runtime)
                {
                    string savedLicenseKey = context.GetSavedLicenseKey(type, null);
                    if (savedLicenseKey != null)
                    {
                        // At runtime the license bytes are the saved key followed by a table
                        // string, encoded with Encoding.Default. That is the machine's ANSI code
                        // page, so the bytes can differ between locales. The instance must be an
                        // Ipdaemon, or the cast throws.
                        k = new FileTransfer.LicenseKey(Encoding.Default.GetBytes(savedLicenseKey + StringTable.StringTable.Get(6876)));
                        ((Ipdaemon)instance).RuntimeLicense = savedLicenseKey;
                    }
                    // The runtime path returns early only when a saved key was found. Otherwise it
                    // falls through to the store lookup below.
                    if (k != null)
                    {
                        return k;
                    }
                }
                // Reached at design time, or at runtime with no saved key. k is always null here.
                if (k == null)
                {
                    string key = null;
                    try
                    {
                        // The id 12 matches the one passed to the About box for this component.
                        key = FileTransfer.LicenseStore.GetSavedKey(12, type, ref num2);
                    }
                    catch (Exception)
                    {
                    }
                    if (key != null)
                    {
                        // The key found is put into the license context so it can be saved and
                        // later read back at runtime.
                        context.SetSavedLicenseKey(type, key);
                    }
                }
                // This license carries no key bytes, whether or not a key was found and stored
                // above.
                return new FileTransfer.LicenseKey(null);
            }
            // With no license context there is no license at all.
            return null;
        }
    }

    [ComVisible(false)]
    public class AboutIpdaemonTypeEditor : FileTransfer.TypeEditorBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            object obj2 = this.ShowAboutBox(12, context, provider, value);
            return obj2;
        }
    }

    [Serializable]
    public class BribeNexIpinfoException : BribeNexException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BribeNexIpinfoException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal BribeNexIpinfoException(ProtocolException e) : base(e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BribeNexIpinfoException(string msg) : base(msg)
        {
        }

        /// <summary>
        /// This override adds no fields of its own. It keeps the serialization formatter permission
        /// demand on the call.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter=true), MethodImpl(MethodImplOptions.NoInlining)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BribeNexIpinfoException(string msg, Exception e) : base(msg, e)
        {
        }

        /// <summary>
        /// The deserialization constructor is needed so the [Serializable] exception can be rebuilt
        /// from its stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BribeNexIpinfoException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }

    /// <summary>
    /// The fields are filled in internally before the event is raised. Callers only see read-only
    /// properties, and Charset is not exposed.
    /// </summary>
    public class IpinfoErrorEventArgs : EventArgs
    {
        internal string Charset;
        internal int _ErrorCode;
        internal string _Description;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IpinfoErrorEventArgs()
        {
            this.Charset = null;
            this._ErrorCode = 0;
            this._Description = null;
        }

        public int ErrorCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int num = this._ErrorCode;
                return num;
            }
        }

        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string desc = this._Description;
                return desc;
            }
        }
    }

    /// <summary>
    /// The same pattern applies here: internal fields are set before raising, and the public
    /// properties are read-only.
    /// </summary>
    public class IpinfoRequestCompleteEventArgs : EventArgs
    {
        internal string Charset;
        internal int _RequestId;
        internal int _StatusCode;
        internal string _Description;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IpinfoRequestCompleteEventArgs()
        {
            this.Charset = null;
            this._RequestId = 0;
            this._StatusCode = 0;
            this._Description = null;
        }

        public int RequestId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int num = this._RequestId;
                return num;
            }
        }

        public int StatusCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int num = this._StatusCode;
                return num;
            }
        }

        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string desc = this._Description;
                return desc;
            }
        }
    }
}
