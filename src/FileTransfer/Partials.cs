namespace FileTransfer
{
    using System;

    internal sealed partial class DateValue
    {
        /// <summary>The current time.</summary>
        public DateValue() : this(DateTime.Now)
        {
        }
    }

    internal partial class StringList
    {
        public StringList(string key, string value) : base(key, value)
        {
        }
    }

    internal partial class FeedItemRecord
    {
        /// <summary>A node with the given name, value and trailing text.</summary>
        public FeedItemRecord(string name, string value, string trailer) : base(name, value)
        {
            this.cachedText = "";
            this.trailer = trailer ?? "";
            this.flagged = true;
        }
    }
}
