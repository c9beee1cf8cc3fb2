/*
 * Treats the category name as an SRes resource key. CategoryAttribute passes the name to
 * GetLocalizedString and shows the text that comes back.
 */
namespace Microsoft.VisualBasic.PowerPacks
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    [AttributeUsage(AttributeTargets.All)]
    internal sealed class SResCategoryAttribute : CategoryAttribute
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SResCategoryAttribute(string category) : base(category)
        {
        }

        /// <summary>
        /// A null result, as for a missing key, makes CategoryAttribute keep the raw name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetLocalizedString(string value)
        {
            return SRes.GetString(value);
        }
    }
}
