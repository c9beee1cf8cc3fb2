using System.Configuration;

namespace StringTable
{
    /// <summary>
    /// The code reads its texts through numbered ids whose table is not part of the sources.
    /// An id gives the value that the program's settings (appSettings of the exe's .config) hold
    /// under its token, e.g. "s2126"; otherwise the token itself. Nothing is decoded.
    /// </summary>
    public static class StringTable
    {
        public static string Token(int id)
        {
            return "s" + id;
        }

        public static string Get(int id)
        {
            string token = Token(id);
            return ConfigurationManager.AppSettings[token] ?? token;
        }

        public static string GetString(int id) { return Get(id); }
    }

    /// <summary>The same numbered texts, under the name the network components use.</summary>
    public static class StringLookup
    {
        public static string Get(int id) { return StringTable.Get(id); }

        public static string GetString(int id) { return StringTable.Get(id); }
    }
}

namespace StringResources
{
    /// <summary>The same numbered texts, under the name the client's windows use.</summary>
    public static class Strings
    {
        public static string Get(int id) { return StringTable.StringTable.Get(id); }

        public static string GetString(int id) { return StringTable.StringTable.Get(id); }
    }
}
