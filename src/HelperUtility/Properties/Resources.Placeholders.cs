using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace HelperUtility.Properties
{
    /// <summary>
    /// The sources ship no .resx: every resource the code reads gets a blank placeholder. An image
    /// reads as a blank 16 by 16 bitmap and a text as its own name, unless a resource of that name
    /// is built into the assembly.
    /// </summary>
    internal partial class Resources
    {
        static Resources()
        {
            resourceMan = new PlaceholderResourceManager("HelperUtility.Properties.Resources", typeof(Resources).Assembly);
        }

        internal static string _31237ab4113d4c8aa7480d188ddde0f1 { get { return ResourceManager.GetString("_31237ab4113d4c8aa7480d188ddde0f1", resourceCulture); } }

        internal static string _4a1b4b99154a487ba4f36c795d013752 { get { return ResourceManager.GetString("_4a1b4b99154a487ba4f36c795d013752", resourceCulture); } }

        internal static string _57ec25cd9776446aa00eec6e544e38af { get { return ResourceManager.GetString("_57ec25cd9776446aa00eec6e544e38af", resourceCulture); } }

        internal static string _5e2c03ee738b4612810633548b3850e1 { get { return ResourceManager.GetString("_5e2c03ee738b4612810633548b3850e1", resourceCulture); } }

        internal static string _6ce516ff3045448a881e024dab3f9aaf { get { return ResourceManager.GetString("_6ce516ff3045448a881e024dab3f9aaf", resourceCulture); } }

        internal static string _7cabe2f7e6e64cbaab91c36666034241 { get { return ResourceManager.GetString("_7cabe2f7e6e64cbaab91c36666034241", resourceCulture); } }

        internal static string be26e7e007a848499a47f06c0dcea467 { get { return ResourceManager.GetString("be26e7e007a848499a47f06c0dcea467", resourceCulture); } }

        internal static string Open_Optimization_file { get { return ResourceManager.GetString("Open_Optimization_file", resourceCulture); } }

        internal static string Open_TGS_Master_Sheet { get { return ResourceManager.GetString("Open_TGS_Master_Sheet", resourceCulture); } }

        private sealed class PlaceholderResourceManager : ResourceManager
        {
            public PlaceholderResourceManager(string baseName, Assembly assembly) : base(baseName, assembly)
            {
            }

            public override object GetObject(string name, CultureInfo culture)
            {
                object value = null;
                try
                {
                    value = base.GetObject(name, culture);
                }
                catch (MissingManifestResourceException)
                {
                }
                return value ?? new Bitmap(16, 16);
            }

            public override string GetString(string name, CultureInfo culture)
            {
                string value = null;
                try
                {
                    value = base.GetString(name, culture);
                }
                catch (MissingManifestResourceException)
                {
                }
                return value ?? name;
            }
        }
    }
}
