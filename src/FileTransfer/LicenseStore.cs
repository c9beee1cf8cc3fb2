namespace FileTransfer
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// The runtime licence check of the components. A key is valid for one product id when it is
    /// the base64 text of an RSA (SHA-256, PKCS#1) signature, made by the licence issuer, of the
    /// text "product:" and the id. Only the issuer's public key is part of the project, so no key
    /// can be made here. A component without a valid key refuses: the check throws a
    /// LicenseException. Keys that passed are kept per product for later instances.
    /// </summary>
    internal static class LicenseStore
    {
        private const string IssuerModulus =
            "wQmbYMUY5852AT9Vu8lKPwxh9j7gg6Yagd612nA+1E7SFSNxWqFBjOqQLvahgApa3LD4m71rf2+hQMzp24jTa7zmy/JIXz8nlYPv7nEhRtBxTmM3" +
            "RfDbxEkEYHyJZEIUa9vd6CXhZN/b0GJ2PFdqk+I07ObXa2D9n1BQ/skrrbdtNQkdpePPyZX02U66VjxfWnXgqUPDmZhUpdQyBKeKuhs5X/54Rkv+" +
            "fj6LHXXaOYtW46Lkd7wYg2Owygdk7jNr4GFrp3oowtGBnKCmM4A0i/VDLy+BtPujlWMENKqSnX1u0f1cU7FyP+BVmktyfHyg5QiOxP6CyB84JC9m" +
            "WXr2pQ==";

        private static readonly Hashtable savedKeys = new Hashtable();

        /// <summary>True when the key is the issuer's signature for the product.</summary>
        internal static bool IsValidKey(int productId, string key)
        {
            if (key == null || key.Trim().Length == 0)
            {
                return false;
            }
            byte[] signature;
            try
            {
                signature = Convert.FromBase64String(key.Trim());
            }
            catch (FormatException)
            {
                return false;
            }
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                RSAParameters issuer = new RSAParameters();
                issuer.Modulus = Convert.FromBase64String(IssuerModulus);
                issuer.Exponent = new byte[] { 1, 0, 1 };
                rsa.ImportParameters(issuer);
                byte[] data = Encoding.ASCII.GetBytes("product:" + productId);
                try
                {
                    return rsa.VerifyData(data, new SHA256CryptoServiceProvider(), signature);
                }
                catch (CryptographicException)
                {
                    return false;
                }
            }
        }

        /// <summary>Returns on a valid key (and keeps it); otherwise throws LicenseException.</summary>
        internal static void Check(int productId, Type type, string key)
        {
            if (!IsValidKey(productId, key))
            {
                throw new LicenseException(type, null, "No valid runtime license key for " + (type != null ? type.Name : "component") + ".");
            }
            lock (savedKeys)
            {
                savedKeys[productId] = key.Trim();
            }
        }

        // The components call the same check under these names.
        internal static void CheckKey(int productId, Type type, string key) { Check(productId, type, key); }
        internal static void U(int productId, Type type, string key) { Check(productId, type, key); }
        internal static void Verify(int productId, Type type, string key) { Check(productId, type, key); }
        internal static void Validate(int productId, Type type, string key) { Check(productId, type, key); }
        internal static void ValidateKey(int productId, Type type, string key) { Check(productId, type, key); }
        internal static void ValidateRuntimeKey(int productId, Type type, string key) { Check(productId, type, key); }
        internal static void CheckLicense(int productId, Type type, string key) { Check(productId, type, key); }
        internal static void EnsureLicense(int productId, Type type, string key) { Check(productId, type, key); }
        internal static void SetRuntimeKey(int productId, Type type, string key) { Check(productId, type, key); }
        internal static void ApplyRuntimeKey(int productId, Type type, string key) { Check(productId, type, key); }
        internal static void SetKey(int productId, Type type, string key) { Check(productId, type, key); }
        internal static void ApplyKey(int productId, Type type, string key) { Check(productId, type, key); }
        internal static void SaveKey(int productId, Type type, string key) { Check(productId, type, key); }
        internal static void Activate(int productId, Type type, string key) { Check(productId, type, key); }
        internal static void Register(int productId, Type type, string key) { Check(productId, type, key); }
        internal static void ConfigureCore(int productId, Type type, string key) { Check(productId, type, key); }

        /// <summary>
        /// The key that passed the check for the product in this process, or null; kind is 1 when
        /// there is one and 0 otherwise.
        /// </summary>
        internal static string GetSavedKey(int productId, Type type, ref int kind)
        {
            string key;
            lock (savedKeys)
            {
                key = (string) savedKeys[productId];
            }
            kind = (key != null) ? 1 : 0;
            return key;
        }

        internal static string o(int productId, Type type, ref int kind, ref string key, bool unused)
        {
            key = GetSavedKey(productId, type, ref kind);
            return key;
        }
    }

    /// <summary>The saved-key lookup under the name the licence providers use.</summary>
    internal static class LicenseKeyLookup
    {
        /// <summary>Marks a licence made from a runtime key.</summary>
        internal const string RUNTIME = "RUNTIME";

        internal static string GetSavedKey(int productId, Type type, ref int kind)
        {
            return LicenseStore.GetSavedKey(productId, type, ref kind);
        }
    }

    /// <summary>The licence a provider hands LicenseManager: the bytes of the key it was given, if any.</summary>
    internal class LicenseInfo : License
    {
        private byte[] data;

        internal LicenseInfo(byte[] data)
        {
            this.data = data;
        }

        public override string LicenseKey
        {
            get { return (this.data == null) ? null : Encoding.Default.GetString(this.data); }
        }

        public override void Dispose()
        {
            this.data = null;
        }
    }

    /// <summary>The same licence under the other name the providers use.</summary>
    internal sealed class LicenseKey : LicenseInfo
    {
        internal LicenseKey(byte[] data) : base(data)
        {
        }
    }

    /// <summary>The "About"/"RegInfo" texts: the library's name and version and its licence state.</summary>
    internal static class ConfigDefaults
    {
        internal static string U()
        {
            AssemblyName name = typeof(ConfigDefaults).Assembly.GetName();
            string state = IEngineAccess.IsLicensed() ? "no key needed" : "runtime key required";
            return name.Name + " " + name.Version + " (" + state + ")";
        }

        internal static string GetInfo() { return U(); }
        internal static string GetBuildInfo() { return U(); }
        internal static string GetAboutText() { return U(); }
        internal static string GetVersionInfo() { return U(); }
        internal static string GetVersion() { return U(); }
        internal static string GetDefaultConfig() { return U(); }
        internal static string GetDefaults() { return U(); }
        internal static string GetDefaultText() { return U(); }
        internal static string GetBanner() { return U(); }
        internal static string GetLicenseInfo() { return U(); }
        internal static string GetSummary() { return U(); }
        internal static string GetAll() { return U(); }
        internal static string Describe() { return U(); }
        internal static string ShowAbout() { return U(); }
        internal static string SetupCompany() { return U(); }
        internal static string ProcessEvents() { return U(); }
        internal static string CleanUp() { return U(); }
    }
}
