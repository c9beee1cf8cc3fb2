/*
 * Serves localized designer strings by key through one ResourceManager, shared by every caller and
 * created on first use. The constants have values equal to their names, so they can be passed
 * straight to GetString as resource keys. GetInstance creates the shared instance under a lock
 * that GetSyncRoot supplies. Resources and both GetString overloads all obtain the instance this
 * way. The formatting overload uses the invariant culture and shortens long arguments before it
 * formats.
 */
namespace Microsoft.VisualBasic.PowerPacks
{
    using Microsoft.VisualBasic.CompilerServices;
    using System.CodeDom.Compiler;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Threading;

    /// <summary>
    /// Lazily created singleton wrapping one ResourceManager for strings in the assembly that holds
    /// DataRepeaterItem.
    /// </summary>
    internal sealed class SRes
    {
        /// <summary>
        /// Stays null until the first GetInstance call, which sets it once.
        /// </summary>
        private static SRes instance;
        private ResourceManager resources;
        /// <summary>
        /// Created on first use and published with CompareExchange, so threads that race here all
        /// end up locking the same object.
        /// </summary>
        private static object syncRoot;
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
        public const string CommandSetAddEvent = "CommandSetAddEvent";
        public const string CommandSetAlignByPrimary = "CommandSetAlignByPrimary";
        public const string CommandSetAlignToGrid = "CommandSetAlignToGrid";
        public const string CommandSetBringToFront = "CommandSetBringToFront";
        public const string CommandSetCut = "CommandSetCut";
        public const string CommandSetDelete = "CommandSetDelete";
        public const string CommandSetFormatSpacing = "CommandSetFormatSpacing";
        public const string CommandSetMoveShape = "CommandSetMoveShape";
        public const string CommandSetMoveShapes = "CommandSetMoveShapes";
        public const string CommandSetPaste = "CommandSetPaste";
        public const string CommandSetResizeShape = "CommandSetResizeShape";
        public const string CommandSetResizeShapes = "CommandSetResizeShapes";
        public const string CommandSetSendToBack = "CommandSetSendToBack";
        public const string CommandSetSize = "CommandSetSize";
        public const string CommandSetSizeToGrid = "CommandSetSizeToGrid";
        public const string WindowsFormsCommandCenterX = "WindowsFormsCommandCenterX";
        public const string WindowsFormsCommandCenterY = "WindowsFormsCommandCenterY";
        public const string ExceptionArgumentItem = "ExceptionArgumentItem";
        public const string ExceptionArgumentTargetBounds = "ExceptionArgumentTargetBounds";
        public const string ExceptionCollectionMethodAdd = "ExceptionCollectionMethodAdd";
        public const string ExceptionCollectionMethodChildIndex = "ExceptionCollectionMethodChildIndex";
        public const string ToolboxMessageBoxText = "ToolboxMessageBoxText";

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SRes()
        {
            // The base name comes from the string table. Lookups run against the assembly that
            // defines DataRepeaterItem.
            this.resources = new ResourceManager(StringTable.StringTable.GetString(274188), typeof(DataRepeaterItem).Assembly);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private static CultureInfo GetCulture()
        {
            // Formatting is culture-independent, so numbers and dates look the same on every
            // machine.
            return CultureInfo.InvariantCulture;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private static object GetSyncRoot()
        {
            if (syncRoot == null)
            {
                // Two threads may both allocate an object here. CompareExchange stores only the
                // first, and both threads then return the stored one.
                object lockObject = RuntimeHelpers.GetObjectValue(new object());
                Interlocked.CompareExchange(ref syncRoot, lockObject, null);
            }
            return syncRoot;
        }

        public static ResourceManager Resources
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetInstance().resources;
            }
        }

        /// <summary>
        /// This is double-checked creation. The inner null check stops a thread that waited on the
        /// lock from building a second instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SRes GetInstance()
        {
            object lockObject;
            if (instance == null)
            {
                lockObject = GetSyncRoot();
                // The check throws if the lock object is a value type, because boxing one would
                // give each caller its own object to lock.
                ObjectFlowControl.CheckForSyncLockOnValueType(lockObject);
                Monitor.Enter(lockObject);
                try
                {
                    if (instance == null)
                    {
                        instance = new SRes();
                    }
                }
                finally
                {
                    Monitor.Exit(lockObject);
                }
            }
            return instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string name, params object[] args)
        {
            SRes res = GetInstance();
            if (res == null)
            {
                return null;
            }
            // A missing resource name yields null, which is returned as is when there are no args.
            string str = res.resources.GetString(name);
            if ((args != null) && (args.Length > 0))
            {
                // Any argument whose text exceeds 1024 characters becomes its first 1021
                // characters plus a table suffix. For example, a 2000-character argument is cut to
                // 1021 characters. The args array is changed in place, so a caller that passes its
                // own array sees the shortened strings.
                int num3 = args.Length - 1;
                for (int i = 0; i <= num3; i++)
                {
                    string str2 = Conversions.ToString(args[i]);
                    if ((str2 != null) && (str2.Length > 0x400))
                    {
                        args[i] = str2.Substring(0, 0x3fd) + StringTable.StringTable.GetString(97940);
                    }
                }
                return string.Format(GetCulture(), str, args);
            }
            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string name)
        {
            SRes res = GetInstance();
            if (res == null)
            {
                return null;
            }
            return res.resources.GetString(name);
        }
    }
}
