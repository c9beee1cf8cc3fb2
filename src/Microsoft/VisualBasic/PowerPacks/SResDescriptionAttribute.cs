/*
 * Treats the description text as an SRes resource key. The first read of Description replaces it
 * in DescriptionValue with the looked-up string, and later reads return that stored value.
 */
namespace Microsoft.VisualBasic.PowerPacks
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    [AttributeUsage(AttributeTargets.All)]
    internal sealed class SResDescriptionAttribute : DescriptionAttribute
    {
        /// <summary>
        /// Set before the lookup, so the lookup runs at most once per attribute instance.
        /// </summary>
        private bool localized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SResDescriptionAttribute(string description) : base(description)
        {
        }

        public override string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (!this.localized)
                {
                    this.localized = true;
                    // base.Description still returns the key at this point. A missing key stores
                    // null.
                    base.DescriptionValue = SRes.GetString(base.Description);
                }
                return base.Description;
            }
        }
    }
}
