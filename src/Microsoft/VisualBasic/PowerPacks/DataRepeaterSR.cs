/*
 * Supplies localized strings and images for the data repeater controls from one shared
 * ResourceManager, with warning 1591 (missing XML doc comments on public members) turned off until
 * the end. Two attribute classes take a resource key in place of a designer description or
 * category, and swap in the looked-up text when the property is first read. Every lookup goes
 * through DataRepeaterSR.GetInstance, which creates the single instance under a lock object
 * supplied by GetSyncObject. The string constants are the resource keys, each equal to its own
 * name, so callers can pass them as attribute arguments.
 */
#pragma warning disable 1591

namespace Microsoft.VisualBasic.PowerPacks
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using Microsoft.VisualBasic.CompilerServices;


    /// <summary>
    /// Description attribute whose constructor argument is a resource key, not display text; the
    /// key is resolved on the first read of Description.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class DataRepeaterSRDescriptionAttribute : DescriptionAttribute
    {
        /// <summary>
        /// Set on the first read of Description so the lookup runs once; later reads return the
        /// stored result.
        /// </summary>
        private bool localized;

        public DataRepeaterSRDescriptionAttribute(string description) : base(description)
        {
        }

        public override string Description
        {
            get
            {
                // On the first read, the key passed to the constructor, for example
                // "DataRepeaterPropDataSource", is replaced by that resource's text, and the flag
                // stops a second lookup from treating the text as a key.
                if (!this.localized)
                {
                    this.localized = true;
                    this.DescriptionValue = DataRepeaterSR.GetString(base.Description);
                }
                // DescriptionValue now holds the looked-up text, so the base getter returns it.
                return base.Description;
            }
        }
    }

    /// <summary>
    /// Category attribute whose argument is a resource key; the base CategoryAttribute calls
    /// GetLocalizedString when Category is first read.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class DataRepeaterSRCategoryAttribute : CategoryAttribute
    {
        public DataRepeaterSRCategoryAttribute(string category) : base(category)
        {
        }

        /// <summary>
        /// Maps the category key to its resource text; if this returns null, the base class keeps
        /// the key as the category name.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            return DataRepeaterSR.GetString(value);
        }
    }

    internal sealed class DataRepeaterSR
    {
        /// <summary>
        /// The single shared instance, created on first use by GetInstance and reused by every
        /// later lookup.
        /// </summary>
        private static DataRepeaterSR instance;
        /// <summary>
        /// Lock object for creating the instance, itself created lazily by GetSyncObject.
        /// </summary>
        private static object syncObject;
        /// <summary>
        /// Resource manager read by all lookups; the constructor sets it and nothing in this class
        /// replaces it.
        /// </summary>
        private ResourceManager resources;
        /// <summary>
        /// Each constant's value equals its name, so the constant is both the resource key and a
        /// compile-time value usable in attribute arguments.
        /// </summary>
        public const string DataRepeaterEventAllowUserToAddItemsChanged = "DataRepeaterEventAllowUserToAddItemsChanged";
        public const string DataRepeaterEventAllowUserToDeleteItemsChanged = "DataRepeaterEventAllowUserToDeleteItemsChanged";
        public const string DataRepeaterEventCurrentItemIndexChanged = "DataRepeaterEventCurrentItemIndexChanged";
        public const string DataRepeaterEventDataError = "DataRepeaterEventDataError";
        public const string DataRepeaterEventNewItemNeeded = "DataRepeaterEventNewItemNeeded";
        public const string DataRepeaterEventDeletingItems = "DataRepeaterEventDeletingItems";
        public const string DataRepeaterEventItemCloning = "DataRepeaterEventItemCloning";
        public const string DataRepeaterEventItemCloned = "DataRepeaterEventItemCloned";
        public const string DataRepeaterEventDataMemberChanged = "DataRepeaterEventDataMemberChanged";
        public const string DataRepeaterEventDataSourceChanged = "DataRepeaterEventDataSourceChanged";
        public const string DataRepeaterEventDrawItem = "DataRepeaterEventDrawItem";
        public const string DataRepeaterEventItemHeaderVisibleChanged = "DataRepeaterEventItemHeaderVisibleChanged";
        public const string DataRepeaterEventLayoutStyleChanged = "DataRepeaterEventLayoutStyleChanged";
        public const string DataRepeaterEventSelectionColorChanged = "DataRepeaterEventSelectionColorChanged";
        public const string DataRepeaterEventUserAddedItems = "DataRepeaterEventUserAddedItems";
        public const string DataRepeaterEventUserDeletedItems = "DataRepeaterEventUserDeletedItems";
        public const string DataRepeaterEventUserDeletingItems = "DataRepeaterEventUserDeletingItems";
        public const string DataRepeaterEventItemsAdded = "DataRepeaterEventItemsAdded";
        public const string DataRepeaterEventItemsRemoved = "DataRepeaterEventItemsRemoved";
        public const string DataRepeaterEventVirtualModeChanged = "DataRepeaterEventVirtualModeChanged";
        public const string DataRepeaterEventItemValueNeeded = "DataRepeaterEventItemValueNeeded";
        public const string DataRepeaterEventItemValuePushed = "DataRepeaterEventItemValuePushed";
        public const string DataRepeaterPropAllowUserToAddItems = "DataRepeaterPropAllowUserToAddItems";
        public const string DataRepeaterPropAllowUserToDeleteItems = "DataRepeaterPropAllowUserToDeleteItems";
        public const string DataRepeaterPropCurrentItem = "DataRepeaterPropCurrentItem";
        public const string DataRepeaterPropCurrentItemIndex = "DataRepeaterPropCurrentItemIndex";
        public const string DataRepeaterPropDataMember = "DataRepeaterPropDataMember";
        public const string DataRepeaterPropDataSource = "DataRepeaterPropDataSource";
        public const string DataRepeaterPropDisplayedItemCount = "DataRepeaterPropDisplayedItemCount";
        public const string DataRepeaterPropFirstDisplayedItemIndex = "DataRepeaterPropFirstDisplayedItemIndex";
        public const string DataRepeaterPropItemCount = "DataRepeaterPropItemCount";
        public const string DataRepeaterPropIsCurrentItemDirty = "DataRepeaterPropIsCurrentItemDirty";
        public const string DataRepeaterPropItemHeaderSize = "DataRepeaterPropItemHeaderSize";
        public const string DataRepeaterPropItemHeaderVisible = "DataRepeaterPropItemHeaderVisible";
        public const string DataRepeaterPropItemTemplate = "DataRepeaterPropItemTemplate";
        public const string DataRepeaterPropLayoutStyle = "DataRepeaterPropLayoutStyle";
        public const string DataRepeaterPropSelectionColor = "DataRepeaterPropSelectionColor";
        public const string DataRepeaterPropVirtualMode = "DataRepeaterPropVirtualMode";
        public const string DataRepeaterItemPropIsCurrent = "DataRepeaterItemPropIsCurrent";
        public const string DataRepeaterItemPropIsDirty = "DataRepeaterItemPropIsDirty";
        public const string DataRepeaterItemPropItemIndex = "DataRepeaterItemPropItemIndex";
        public const string DataRepeaterArgumentExceptionCannotAddControlToDataRepeater = "DataRepeaterArgumentExceptionCannotAddControlToDataRepeater";
        public const string DataRepeaterItemAccessibilityObjectName = "DataRepeaterItemAccessibilityObjectName";
        public const string DataRepeaterLayoutStyleDisplayName = "DataRepeaterLayoutStyleDisplayName";
        public const string DataRepeaterItemHeaderVisibleDisplayName = "DataRepeaterItemHeaderVisibleDisplayName";
        public const string DataRepeaterAllowUserToAddItemsDisplayName = "DataRepeaterAllowUserToAddItemsDisplayName";
        public const string DataRepeaterAllowUserToDeleteItemsDisplayName = "DataRepeaterAllowUserToDeleteItemsDisplayName";
        public const string DataRepeaterAppearanceCategoryName = "DataRepeaterAppearanceCategoryName";
        public const string DataRepeaterBehaviorCategoryName = "DataRepeaterBehaviorCategoryName";
        public const string DataRepeaterItemPromptToDragDrop = "DataRepeaterItemPromptToDragDrop";
        public const string DataRepeaterImageItemSelector = "DataRepeaterImageItemSelector";
        public const string DataRepeaterImageItemDirty = "DataRepeaterImageItemDirty";
        public const string DescriptionDataRepeater = "DescriptionDataRepeater";
        public const string DescriptionDataRepeaterItem = "DescriptionDataRepeaterItem";
        public const string CatAccessibility = "CatAccessibility";
        public const string CatAction = "CatAction";
        public const string CatAppearance = "CatAppearance";
        public const string CatBehavior = "CatBehavior";
        public const string CatData = "CatData";
        public const string CatDesign = "CatDesign";
        public const string CatDragDrop = "CatDragDrop";
        public const string CatFocus = "CatFocus";
        public const string CatKey = "CatKey";
        public const string CatLayout = "CatLayout";
        public const string CatMouse = "CatMouse";
        public const string CatPropertyChanged = "CatPropertyChanged";

        /// <summary>
        /// Builds the manager over the assembly that defines DataRepeater, with the resource base
        /// name taken from a string table entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataRepeaterSR() => this.resources = new ResourceManager(StringTable.StringTable.GetString(274188), typeof(DataRepeater).Assembly);

        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        private static object GetSyncObject()
        {
            // The null check avoids allocating once the lock object exists.
            if (syncObject == null)
            {
                object obj2 = RuntimeHelpers.GetObjectValue(new object());
                // If two threads race here, CompareExchange stores only the first object, and the
                // other thread's object is dropped.
                Interlocked.CompareExchange(ref syncObject, RuntimeHelpers.GetObjectValue(obj2), null);
            }
            // Reads the field rather than obj2, so every caller gets the one stored object, even a
            // caller whose own object lost the exchange.
            return syncObject;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DataRepeaterSR GetInstance()
        {
            // The outer check skips the lock on every call after the instance exists.
            if (instance == null)
            {
                object obj2 = GetSyncObject();
                // Throws if the lock target is a value type, since locking a boxed copy would not
                // exclude other threads; here it is always a plain object.
                ObjectFlowControl.CheckForSyncLockOnValueType(obj2);
                Monitor.Enter(obj2);
                try
                {
                    // Checked again under the lock, because two threads can both pass the outer
                    // check, and only the first one in may construct.
                    if (instance == null)
                    {
                        instance = new DataRepeaterSR();
                    }
                }
                finally
                {
                    Monitor.Exit(obj2);
                }
            }
            return instance;
        }

        /// <summary>
        /// A null culture makes ResourceManager use the current UI culture, and makes string.Format
        /// use the current culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining), SpecialName]
        private static CultureInfo GetCulture() => null;

        /// <summary>
        /// Returns the raw resource text with no formatting, so braces such as "{0}" stay as
        /// written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string name) => GetInstance()?.resources.GetString(name, GetCulture());

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string name, params object[] args)
        {
            DataRepeaterSR tr = GetInstance();
            if (tr == null)
            {
                return null;
            }
            string format = tr.resources.GetString(name, GetCulture());
            // Formats only when arguments are given: GetString(key) with no args returns the text
            // with "{0}" unexpanded, while GetString(key, 5) replaces "{0}" with "5".
            if ((args != null) && (args.Length > 0))
            {
                format = string.Format(GetCulture(), format, args);
            }
            return format;
        }

        /// <summary>
        /// The as cast yields null when the resource is missing or is not an Image.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image GetImage(string name) => GetObject(name) as Image;

        /// <summary>
        /// Returns the resource object as stored, for images and other non-string resources.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetObject(string name) => GetInstance()?.resources.GetObject(name, GetCulture());

        /// <summary>
        /// Exposes the shared manager for callers that need lookups beyond these helpers; reading
        /// it creates the instance if needed.
        /// </summary>
        public static ResourceManager Resources
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                DataRepeaterSR tr = GetInstance();
                return ((tr != null) ? tr.resources : null);
            }
        }
    }
}

#pragma warning restore 1591
