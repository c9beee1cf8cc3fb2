namespace FileTransfer
{
    using System;

    /// <summary>The text and byte constants of the converters and the MIME header encoder.</summary>
    internal class TextConstants
    {
        internal static readonly string Empty = "";
        internal static readonly string EmptyString = "";
        internal static readonly string NotFound = "";
        internal static readonly byte[] EmptyBytes = new byte[0];
        /// <summary>A space and a tab, where a header line may be folded.</summary>
        internal static readonly byte[] SpaceBytes = new byte[] { 32 };
        internal static readonly byte[] TabBytes = new byte[] { 9 };
        /// <summary>The line break a folded header line ends with.</summary>
        internal static readonly byte[] CrLfBytes = new byte[] { 13, 10 };

        /// <summary>The major version of the operating system.</summary>
        internal static int GetOsMajorVersion()
        {
            return Environment.OSVersion.Version.Major;
        }
    }
}
