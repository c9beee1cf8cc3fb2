namespace FileTransfer
{
    using System;
    using Microsoft.Win32;

    /// <summary>
    /// A proxy: server and port, the account and key it takes, its authentication scheme and
    /// whether it is found automatically. The static part reads the system proxy that the user's
    /// Internet settings name, where such settings exist.
    /// </summary>
    internal sealed class ConnectionSettings : ConfigBase
    {
        private const string InternetSettingsKey = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";

        private string host;
        private int port;
        private string account;
        private string key;
        private int state;
        private bool enabled;

        public ConnectionSettings() : this("", 80)
        {
        }

        public ConnectionSettings(string host, int port) : this(host, port, "", "")
        {
        }

        public ConnectionSettings(string host, int port, string account, string key)
        {
            this.host = host ?? "";
            this.port = port;
            this.account = account ?? "";
            this.key = key ?? "";
            this.state = 0;
            this.enabled = false;
        }

        public string GetHost() { return this.host; }
        public void SetHost(string value) { this.host = value ?? ""; }
        public int GetPort() { return this.port; }
        public void SetPort(int value) { this.port = value; }
        public string GetAccount() { return this.account; }
        public void SetAccount(string value) { this.account = value ?? ""; }
        public string GetKey() { return this.key; }
        public void SetKey(string value) { this.key = value ?? ""; }
        /// <summary>The authentication scheme (0 is basic).</summary>
        public int GetState() { return this.state; }
        public void SetState(int value) { this.state = value; }
        /// <summary>Whether the proxy is detected automatically.</summary>
        public bool IsEnabled() { return this.enabled; }
        public void SetEnabled(bool value) { this.enabled = value; }

        /// <summary>True when the user's Internet settings turn a proxy on.</summary>
        internal static bool IsRegistryFlagSet()
        {
            try
            {
                using (RegistryKey settings = Registry.CurrentUser.OpenSubKey(InternetSettingsKey))
                {
                    object flag = (settings == null) ? null : settings.GetValue("ProxyEnable");
                    return (flag is int) && ((int) flag) != 0;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>The proxy list of the user's Internet settings, or empty text.</summary>
        internal static string ReadRegistryValue()
        {
            try
            {
                using (RegistryKey settings = Registry.CurrentUser.OpenSubKey(InternetSettingsKey))
                {
                    object value = (settings == null) ? null : settings.GetValue("ProxyServer");
                    return (value as string) ?? "";
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
