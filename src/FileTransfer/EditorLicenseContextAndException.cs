/*
 * Provides a modal property-grid editor whose action launches a process, a license context that
 * reads a saved table of license keys, and an exception that carries an integer code. Every public
 * action on TypeEditorBase forwards to OpenHelpLink, which uses only the id argument.
 * RuntimeLicenseContext searches for its table once, on the first GetSavedLicenseKey call, and
 * keeps the result in cachedKeys. If nothing matches, it caches an empty table, so every later
 * call is a plain lookup by assembly-qualified name. BribeNexException keeps its code through
 * serialization by writing it in GetObjectData and reading it back in its serialization
 * constructor.
 */
namespace FileTransfer
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing.Design;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using System.Reflection.Emit;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Security;
    using System.Security.Permissions;

    [ComVisible(false)]
    public class TypeEditorBase : UITypeEditor
    {
        /// <summary>
        /// LicenseStore.o is called with id and fills num and c through ref. Any exception is
        /// swallowed, so num then stays 0 and c stays null unless o set it before it failed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object OpenHelpLink(int id, System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            string f, c = null;
            int num = 0;
            try
            {
                c = LicenseStore.o(id, null, ref num, ref c, false);
            }
            catch (Exception)
            {
            }
            // num is an offset from 'A'. For example, 0 gives 'A' and 2 gives 'C'.
            char ch = (char) (0x41 + num);
            f = global::StringTable.StringTable.GetString(276328);
            // String concatenation treats a null c as empty, so a failed lookup still produces a
            // target that Process.Start can be given.
            string startInfo = f + global::StringTable.StringTable.GetString(276416) + ch + global::StringTable.StringTable.GetString(276432) + ConfigDefaults.U() + global::StringTable.StringTable.GetString(276470) + c;
            Process.Start(startInfo);
            // The result is a fixed table string, whatever id, context, provider or value were
            // passed.
            object obj2 = global::StringTable.StringTable.GetString(112638);
            return obj2;
        }

        // The About editors call the same action under these names.
        public object ShowAbout(int id, ITypeDescriptorContext context, IServiceProvider provider, object value) { return this.OpenHelpLink(id, context, provider, value); }
        public object ShowAboutBox(int id, ITypeDescriptorContext context, IServiceProvider provider, object value) { return this.OpenHelpLink(id, context, provider, value); }
        public object ShowAboutDialog(int id, ITypeDescriptorContext context, IServiceProvider provider, object value) { return this.OpenHelpLink(id, context, provider, value); }
        public object EditAbout(int id, ITypeDescriptorContext context, IServiceProvider provider, object value) { return this.OpenHelpLink(id, context, provider, value); }
        public object EditAboutValue(int id, ITypeDescriptorContext context, IServiceProvider provider, object value) { return this.OpenHelpLink(id, context, provider, value); }
        public object AboutEditor(int id, ITypeDescriptorContext context, IServiceProvider provider, object value) { return this.OpenHelpLink(id, context, provider, value); }
        /// <summary>
        /// azr is one more alias that forwards the same way.
        /// </summary>
        public object azr(int id, ITypeDescriptorContext context, IServiceProvider provider, object value) { return this.OpenHelpLink(id, context, provider, value); }
        /// <summary>
        /// This takes a leading id, so it sits beside UITypeEditor.EditValue as an overload and
        /// does not override it.
        /// </summary>
        public object EditValue(int id, ITypeDescriptorContext context, IServiceProvider provider, object value) { return this.OpenHelpLink(id, context, provider, value); }

        /// <summary>
        /// The editor is modal only when there is a context with an instance. Otherwise it defers
        /// to UITypeEditor, whose default style is None.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            UITypeEditorEditStyle style;
            if ((context == null) || (context.Instance == null))
            {
                style = base.GetEditStyle(context);
            }
            else
            {
                style = UITypeEditorEditStyle.Modal;
            }
            return style;
        }
    }

    /// <summary>
    /// Loads the key table lazily. A null cachedKeys means no search has run yet.
    /// </summary>
    internal sealed class RuntimeLicenseContext : LicenseContext
    {
        /// <summary>
        /// Maps assembly-qualified type names to key strings. After the first call to
        /// GetSavedLicenseKey completes, it is never null.
        /// </summary>
        internal Hashtable cachedKeys;

        /// <summary>
        /// The search runs only on the first call. With no resourceAssembly, an AppDomain license
        /// file wins. Without one, the search tries a resource named after the entry assembly's
        /// file, or, when there is no entry assembly, the first loaded non-dynamic assembly that
        /// has such a resource.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetSavedLicenseKey(Type type, Assembly resourceAssembly)
        {
            if (this.cachedKeys == null)
            {
                Uri uri = null;
                if (resourceAssembly == null)
                {
                    string licenseFile = AppDomain.CurrentDomain.SetupInformation.LicenseFile;
                    // The full file IO assert covers only the ApplicationBase read. The finally
                    // block reverts it even if that read throws.
                    FileIOPermission permission = new FileIOPermission(PermissionState.Unrestricted);
                    permission.Assert();
                    string applicationBase;
                    try
                    {
                        applicationBase = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    }
                    finally
                    {
                        CodeAccessPermission.RevertAssert();
                    }
                    if ((licenseFile != null) && (applicationBase != null))
                    {
                        // A relative license file name resolves under the application base
                        // directory.
                        uri = new Uri(new Uri(applicationBase), licenseFile);
                    }
                }
                if ((uri == null) && (resourceAssembly == null))
                {
                    resourceAssembly = Assembly.GetEntryAssembly();
                    if (resourceAssembly == null)
                    {
                        foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                        {
                            // Assemblies built with AssemblyBuilder are passed over, because they
                            // have no code base on disk to name the resource after.
                            if (!(assembly is AssemblyBuilder))
                            {
                                string escapedCodeBase = string.Empty;
                                try
                                {
                                    escapedCodeBase = assembly.EscapedCodeBase;
                                }
                                catch (SecurityException)
                                {
                                    // An assembly whose code base cannot be read under the current
                                    // permissions is skipped, and the scan moves on.
                                    continue;
                                }
                                string localPath = new Uri(escapedCodeBase, true).LocalPath;
                                // Only the file name is kept, for example MyApp.exe. It prefixes
                                // the resource name, and in upper case it is the key that the
                                // table's first element must equal.
                                localPath = new FileInfo(localPath).Name;
                                Stream manifestResourceStream = assembly.GetManifestResourceStream(localPath + global::StringTable.StringTable.GetString(276484));
                                // The exact-case lookup runs first. FindManifestResource then
                                // retries the lookup ignoring case.
                                if (manifestResourceStream == null)
                                {
                                    manifestResourceStream = this.FindManifestResource(assembly, localPath + global::StringTable.StringTable.GetString(276484));
                                }
                                if (manifestResourceStream != null)
                                {
                                    this.LoadLicenseTable(manifestResourceStream, localPath.ToUpper(CultureInfo.InvariantCulture), this);
                                    // The scan stops at the first assembly that has the resource,
                                    // even if its table key did not match and nothing was cached.
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        string str3 = new Uri(resourceAssembly.EscapedCodeBase, true).LocalPath;
                        str3 = new FileInfo(str3).Name;
                        string name = str3 + global::StringTable.StringTable.GetString(276484);
                        Stream stream = resourceAssembly.GetManifestResourceStream(name);
                        if (stream == null)
                        {
                            string str4 = null;
                            // This is the same case-insensitive, invariant-culture match that
                            // FindManifestResource performs.
                            CompareInfo compareInfo = CultureInfo.InvariantCulture.CompareInfo;
                            foreach (string str5 in resourceAssembly.GetManifestResourceNames())
                            {
                                if (compareInfo.Compare(str5, name, CompareOptions.IgnoreCase) == 0)
                                {
                                    str4 = str5;
                                    break;
                                }
                            }
                            if (str4 != null)
                            {
                                stream = resourceAssembly.GetManifestResourceStream(str4);
                            }
                        }
                        if (stream != null)
                        {
                            this.LoadLicenseTable(stream, str3.ToUpper(CultureInfo.InvariantCulture), this);
                        }
                    }
                }
                if ((uri != null) && (this.cachedKeys == null))
                {
                    Stream stream3 = OpenLicenseStream(uri);
                    if (stream3 != null)
                    {
                        string[] segments = uri.Segments;
                        string str6 = segments[segments.Length - 1];
                        // The key is the last URI segment up to its last occurrence of the table
                        // separator, then upper-cased like the resource keys.
                        string str7 = str6.Substring(0, str6.LastIndexOf(global::StringTable.StringTable.GetString(2440)));
                        this.LoadLicenseTable(stream3, str7.ToUpper(CultureInfo.InvariantCulture), this);
                    }
                }
                if (this.cachedKeys == null)
                {
                    // An empty table is cached so that later calls do not search again and simply
                    // return null.
                    this.cachedKeys = new Hashtable();
                }
            }
            // The Hashtable indexer returns null for a type with no saved key.
            return (string) this.cachedKeys[type.AssemblyQualifiedName];
        }

        /// <summary>
        /// Returns the stream for the first resource name that equals name, ignoring case. If none
        /// does, it retries name unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Stream FindManifestResource(Assembly assembly, string name)
        {
            CompareInfo compareInfo = CultureInfo.InvariantCulture.CompareInfo;
            foreach (string str in assembly.GetManifestResourceNames())
            {
                if (compareInfo.Compare(str, name, CompareOptions.IgnoreCase) == 0)
                {
                    name = str;
                    break;
                }
            }
            return assembly.GetManifestResourceStream(name);
        }

        /// <summary>
        /// Reads one object and keeps it only if it is an object array whose first element equals
        /// key exactly, including case, and whose second element becomes context's table. Callers
        /// pass the instance itself as context.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void LoadLicenseTable(Stream stream, string key, RuntimeLicenseContext context)
        {
            IFormatter formatter = new BinaryFormatter();
            formatter.Binder = new LicenseTableBinder();
            // PermitOnly limits the call to the serialization-formatter permission, and Assert
            // grants that permission for the call. The finally block reverts both.
            new SecurityPermission(SecurityPermissionFlag.SerializationFormatter).PermitOnly();
            new SecurityPermission(SecurityPermissionFlag.SerializationFormatter).Assert();
            object obj2;
            try
            {
                obj2 = formatter.Deserialize(stream);
            }
            finally
            {
                CodeAccessPermission.RevertAssert();
                CodeAccessPermission.RevertPermitOnly();
            }
            if (obj2 is object[])
            {
                object[] objArray2 = (object[]) obj2;
                if ((objArray2[0] is string) && (((string) objArray2[0]) == key))
                {
                    context.cachedKeys = (Hashtable) objArray2[1];
                }
            }
        }

        /// <summary>
        /// Full permissions are asserted so that file and web URIs can both be opened through
        /// WebClient. Any failure returns null, which the caller treats as no license file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Stream OpenLicenseStream(Uri uri)
        {
            Stream stream = null;
            PermissionSet set = new PermissionSet(PermissionState.Unrestricted);
            set.Assert();
            try
            {
                try
                {
                    WebClient client = new WebClient();
                    stream = client.OpenRead(uri.ToString());
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                CodeAccessPermission.RevertAssert();
            }
            return stream;
        }

        /// <summary>
        /// Only a type name equal to Hashtable's full name binds. Any other type name throws a
        /// SerializationException, which is not caught by LoadLicenseTable or GetSavedLicenseKey.
        /// </summary>
        private sealed class LicenseTableBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(Hashtable).FullName)
                {
                    return typeof(Hashtable);
                }
                throw new SerializationException(typeName);
            }
        }
    }
}

namespace nsoftware.BribeNex
{
    using FileTransfer;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    [Serializable]
    public partial class BribeNexException : SystemException
    {
        /// <summary>
        /// Holds -1 when no code was given.
        /// </summary>
        private int code;

        /// <summary>
        /// The -1 set first is replaced by the value that GetObjectData stored under the same
        /// table-string name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BribeNexException(SerializationInfo si, StreamingContext sc) : base(si, sc)
        {
            this.code = -1;
            this.code = (int) si.GetValue(global::StringTable.StringTable.GetString(276506), typeof(int));
        }

        /// <summary>
        /// Callers must have the serialization-formatter permission. The entry name written here
        /// must stay equal to the one the serialization constructor reads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(global::StringTable.StringTable.GetString(276506), this.code);
        }

        /// <summary>
        /// Skips any chain of ProtocolException wrappers. For example, a ProtocolException wrapping
        /// an IOException returns the IOException, and a chain made only of ProtocolException
        /// instances returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Exception UnwrapInnerException(Exception exception)
        {
            while ((exception != null) && (exception is ProtocolException))
            {
                exception = exception.InnerException;
            }
            return exception;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BribeNexException()
        {
            this.code = -1;
        }

        /// <summary>
        /// The message is passed on with null as the second argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BribeNexException(string msg) : this(msg, null)
        {
        }

        public int Code
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int value = this.code;
                return value;
            }
        }
    }
}
