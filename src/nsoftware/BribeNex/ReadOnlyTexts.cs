namespace nsoftware.BribeNex
{
    using System;

    // The text the read-only item lists throw with when they are changed, under the names each
    // list reads it by.

    internal static class Messages
    {
        internal const string NotSupported_ReadOnly = "The collection is read-only.";

        /// <summary>Message 201 is the read-only collection text.</summary>
        internal static string GetMessage(int id)
        {
            return NotSupported_ReadOnly;
        }
    }

    internal static class Constants
    {
        internal const string errReadOnlyCollection = Messages.NotSupported_ReadOnly;
    }

    internal static class Bribenex
    {
        /// <summary>The error of the last refused change: the list is read-only.</summary>
        internal static string GetLastError()
        {
            return Messages.NotSupported_ReadOnly;
        }
    }

    internal static class Res
    {
        /// <summary>The text of the named resource ("ObjectReadOnly").</summary>
        internal static string GetString(string name)
        {
            return Messages.NotSupported_ReadOnly;
        }
    }

    internal static class Localized
    {
        /// <summary>The text of the numbered message (E2018, read-only list) for the item type.</summary>
        internal static string GetString(string id, Type itemType)
        {
            return "The " + itemType.Name + " collection is read-only.";
        }
    }

    internal static class I18N
    {
        internal enum Ex
        {
            BRIBENEXPGP_ERR_READONLY
        }

        internal static readonly string[] ExceptionTexts = { Messages.NotSupported_ReadOnly };
    }
}
