namespace FileTransfer
{
    using System.Text;

    /// <summary>Builds a short text (a padded number field) and gives it as bytes.</summary>
    internal sealed class TextBuilder
    {
        private readonly StringBuilder text = new StringBuilder();

        /// <summary>Appends the number's digits.</summary>
        public void AppendNumber(int value) { this.text.Append(value); }

        /// <summary>The length so far.</summary>
        public int GetLength() { return this.text.Length; }

        /// <summary>Clears the text.</summary>
        public void Clear() { this.text.Length = 0; }

        /// <summary>Appends the character count times.</summary>
        public void AppendRepeated(int count, char c) { this.text.Append(c, count); }

        /// <summary>Removes the first count characters.</summary>
        public void RemoveStart(int count) { this.text.Remove(0, System.Math.Min(count, this.text.Length)); }

        /// <summary>The text as ASCII bytes.</summary>
        public byte[] GetBytes() { return Encoding.ASCII.GetBytes(this.text.ToString()); }

        /// <summary>Appends a text (an iCalendar line of an alarm).</summary>
        public void Append(string value) { this.text.Append(value); }

        /// <summary>The text so far.</summary>
        public string GetText() { return this.text.ToString(); }
    }
}
