namespace FileTransfer
{
    using System;
    using System.Reflection;

    /// <summary>
    /// The names under which the engines use their text codec: encoding with the written charset,
    /// decoding with the read charset, and header folding.
    /// </summary>
    internal sealed partial class MimeHeaderEncoder
    {
        internal String GetEncodingName() { return this.GetCharset(); }

        internal Byte[] Encode(String source) { return this.EncodeToBytes(source); }

        internal String Decode(Byte[] buffer) { return this.DecodeToString(buffer); }
        internal new String DecodeRange(Byte[] buffer, Int32 index, Int32 count) { return this.DecodeBytes(buffer, index, count); }

        internal String DecodeText(Byte[] buffer) { return this.DecodeToString(buffer); }

        internal String GetString(Byte[] buffer) { return this.DecodeToString(buffer); }

        internal String FoldPrefixed(String prefix, String source, Int32 wordMaximum) { return this.EncodeHeaderWithFolding(prefix, source, wordMaximum); }

        internal String Fold(String source, Int32 wordMaximum) { return this.EncodeHeader(source, wordMaximum); }

        internal void Reset() { this.ResetEncodingMode(); }

        /// <summary>Takes the read charset from a Content-Type value.</summary>
        internal void SetContentType(String contentType) { this.ParseCharsetParameter(contentType); }

        /// <summary>The name the mail engines give as the sending program: this library's name and version.</summary>
        internal String GetMailerName()
        {
            AssemblyName name = typeof(MimeHeaderEncoder).Assembly.GetName();
            return name.Name + " " + name.Version;
        }
    }
}
