namespace FileTransfer
{
    /// <summary>Reads the values of a parsed record (an alarm) out of a markup scanner, by element name.</summary>
    internal sealed class ResponseParser
    {
        /// <summary>The text of the element named under the base path; empty when there is none.</summary>
        public string ReadField(MarkupScanner scanner, string basePath, string name)
        {
            string path = basePath + StringTable.StringLookup.Get(19546) + name;
            return scanner.TryEnterFrame(path) ? scanner.GetFrameOwnerName() : "";
        }

        /// <summary>The number a field holds; 0 when it holds none.</summary>
        public int ToInt(string text)
        {
            int value;
            return int.TryParse(text, out value) ? value : 0;
        }
    }
}
