namespace FileTransfer
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// A BER element (tag, length, value), as the directory protocol sends them. Built up by
    /// appending encoded children and then wrapping them with a tag; or read from received bytes,
    /// with its children reached by index. A child past the last one throws error 447.
    /// </summary>
    internal sealed class TlvBuilder
    {
        private readonly List<byte> content = new List<byte>();
        private int tag;
        private List<TlvBuilder> children;

        // Received bytes not yet taken (receive-buffer use).
        private readonly List<byte> received;
        private int consumed;

        public TlvBuilder()
        {
        }

        /// <summary>A receive buffer starting with the given bytes.</summary>
        public TlvBuilder(byte[] data)
        {
            this.received = new List<byte>(data);
        }

        private TlvBuilder(int tag, byte[] value)
        {
            this.tag = tag;
            this.content.AddRange(value);
        }

        #region Building

        private void Append(int elementTag, byte[] value)
        {
            this.content.AddRange(Encode(elementTag, value));
        }

        private static byte[] IntegerBytes(int value)
        {
            List<byte> bytes = new List<byte>();
            long v = value;
            do
            {
                bytes.Insert(0, (byte) v);
                v >>= 8;
            }
            while (!((v == 0 && (bytes[0] & 0x80) == 0) || (v == -1 && (bytes[0] & 0x80) != 0)));
            return bytes.ToArray();
        }

        private static byte[] Encode(int elementTag, byte[] value)
        {
            List<byte> bytes = new List<byte>();
            bytes.Add((byte) elementTag);
            int length = value.Length;
            if (length < 128)
            {
                bytes.Add((byte) length);
            }
            else
            {
                List<byte> lengthBytes = new List<byte>();
                for (int l = length; l > 0; l >>= 8)
                {
                    lengthBytes.Insert(0, (byte) l);
                }
                bytes.Add((byte) (0x80 | lengthBytes.Count));
                bytes.AddRange(lengthBytes);
            }
            bytes.AddRange(value);
            return bytes.ToArray();
        }

        /// <summary>Appends an INTEGER.</summary>
        public void AppendInteger(int value) { this.Append(2, IntegerBytes(value)); }

        /// <summary>Appends an ENUMERATED value.</summary>
        public void AppendEnumerated(int value) { this.Append(10, IntegerBytes(value)); }

        /// <summary>Appends an integer under the given tag.</summary>
        public void AppendIntegerWithTag(int value, int elementTag) { this.Append(elementTag, IntegerBytes(value)); }

        /// <summary>Appends a BOOLEAN.</summary>
        public void AppendBoolean(bool value) { this.Append(1, new byte[] { (byte) (value ? 0xff : 0) }); }

        /// <summary>Appends a boolean under the given tag.</summary>
        public void AppendBooleanWithTag(bool value, int elementTag) { this.Append(elementTag, new byte[] { (byte) (value ? 0xff : 0) }); }

        /// <summary>Appends an OCTET STRING.</summary>
        public void AppendOctetString(byte[] value) { this.Append(4, value); }

        /// <summary>Appends bytes under the given tag.</summary>
        public void AppendWithTag(byte[] value, int elementTag) { this.Append(elementTag, value); }

        /// <summary>Appends encoded content wrapped with the given (constructed) tag.</summary>
        public void AppendConstructed(byte[] value, int elementTag) { this.Append(elementTag, value); }

        /// <summary>Appends another element.</summary>
        public void AppendElement(TlvBuilder child) { this.content.AddRange(child.GetEncoding()); }

        /// <summary>Makes this an empty element with the given tag.</summary>
        public void MakeEmpty(int elementTag)
        {
            this.content.Clear();
            this.tag = elementTag;
        }

        /// <summary>Wraps what was appended with the given tag.</summary>
        public void WrapWithTag(int elementTag) { this.tag = elementTag; }

        /// <summary>Wraps what was appended as a SEQUENCE.</summary>
        public void WrapAsSequence() { this.tag = 0x30; }

        /// <summary>Wraps what was appended as a SET.</summary>
        public void WrapAsSet() { this.tag = 0x31; }

        /// <summary>The encoding: the whole element once wrapped, else the appended content.</summary>
        public byte[] GetEncoding()
        {
            return (this.tag == 0) ? this.content.ToArray() : Encode(this.tag, this.content.ToArray());
        }

        #endregion

        #region Reading

        /// <summary>The tag (0 for an unwrapped builder).</summary>
        public int GetTag() { return this.tag; }

        /// <summary>Reads the content as one element and takes its place (an OCTET STRING that holds BER).</summary>
        public void ReadContentAsElement()
        {
            int position = 0;
            TlvBuilder inner = Read(this.content.ToArray(), ref position);
            if (inner == null)
            {
                throw new ProtocolException(447, "Incomplete encoded value.");
            }
            this.tag = inner.tag;
            this.content.Clear();
            this.content.AddRange(inner.content);
            this.children = null;
        }

        /// <summary>The child at the index.</summary>
        public TlvBuilder GetChild(int index)
        {
            if (this.children == null)
            {
                this.children = new List<TlvBuilder>();
                byte[] bytes = this.content.ToArray();
                int position = 0;
                TlvBuilder child;
                while (position < bytes.Length && (child = Read(bytes, ref position)) != null)
                {
                    this.children.Add(child);
                }
            }
            if (index < 0 || index >= this.children.Count)
            {
                throw new ProtocolException(447, "No element at index " + index + ".");
            }
            return this.children[index];
        }

        /// <summary>The value bytes of the child at the index.</summary>
        public byte[] GetChildBytes(int index) { return this.GetChild(index).content.ToArray(); }

        /// <summary>The integer value of the child at the index.</summary>
        public int GetChildInteger(int index)
        {
            byte[] value = this.GetChildBytes(index);
            if (value.Length == 0)
            {
                return 0;
            }
            long result = (sbyte) value[0];
            for (int i = 1; i < value.Length; i++)
            {
                result = (result << 8) | value[i];
            }
            return (int) result;
        }

        /// <summary>Reads one element at the position; null when the bytes end before it does.</summary>
        private static TlvBuilder Read(byte[] bytes, ref int position)
        {
            int p = position;
            if (p + 2 > bytes.Length)
            {
                return null;
            }
            int elementTag = bytes[p++];
            int length = bytes[p++];
            if ((length & 0x80) != 0)
            {
                int count = length & 0x7f;
                if (p + count > bytes.Length)
                {
                    return null;
                }
                length = 0;
                for (int i = 0; i < count; i++)
                {
                    length = (length << 8) | bytes[p++];
                }
            }
            if (p + length > bytes.Length)
            {
                return null;
            }
            byte[] value = new byte[length];
            Array.Copy(bytes, p, value, 0, length);
            position = p + length;
            return new TlvBuilder(elementTag, value);
        }

        /// <summary>Adds received bytes.</summary>
        public void AddReceived(byte[] data) { this.received.AddRange(data); }

        /// <summary>True when a whole element has been received.</summary>
        public bool HasElement()
        {
            byte[] bytes = this.received.GetRange(this.consumed, this.received.Count - this.consumed).ToArray();
            int position = 0;
            return Read(bytes, ref position) != null;
        }

        /// <summary>Takes the next whole element received.</summary>
        public TlvBuilder TakeElement()
        {
            byte[] bytes = this.received.GetRange(this.consumed, this.received.Count - this.consumed).ToArray();
            int position = 0;
            TlvBuilder element = Read(bytes, ref position);
            if (element == null)
            {
                throw new ProtocolException(447, "Incomplete encoded value.");
            }
            this.consumed += position;
            return element;
        }

        /// <summary>Drops the received bytes already taken.</summary>
        public void DropTaken()
        {
            this.received.RemoveRange(0, this.consumed);
            this.consumed = 0;
        }

        #endregion
    }

    /// <summary>
    /// Turns a directory search filter in its text form, e.g. "(&amp;(cn=Jo*)(!(mail=*)))", into
    /// its BER encoding.
    /// </summary>
    internal sealed class ExpressionParser
    {
        private readonly string text;
        private int position;
        private readonly TlvBuilder parsed;

        public ExpressionParser(byte[] filter, int start)
        {
            this.text = Encoding.UTF8.GetString(filter).Trim();
            this.position = start;
            if (this.text.Length == 0)
            {
                // An empty filter matches every entry: (objectClass=*).
                this.parsed = Present("objectClass");
                return;
            }
            if (this.text[0] != '(')
            {
                this.parsed = this.Item(this.text);
                return;
            }
            this.parsed = this.Filter();
        }

        public TlvBuilder GetParsed()
        {
            return this.parsed;
        }

        private static TlvBuilder Present(string attribute)
        {
            TlvBuilder item = new TlvBuilder();
            item.AppendWithTag(Encoding.UTF8.GetBytes(attribute), 0x87);
            return item;
        }

        private ProtocolException Error()
        {
            return new ProtocolException(443, "Invalid search filter: " + this.text);
        }

        private TlvBuilder Filter()
        {
            if (this.position >= this.text.Length || this.text[this.position] != '(')
            {
                throw this.Error();
            }
            this.position++;
            TlvBuilder result;
            char c = this.position < this.text.Length ? this.text[this.position] : ')';
            if (c == '&' || c == '|')
            {
                this.position++;
                result = new TlvBuilder();
                while (this.position < this.text.Length && this.text[this.position] == '(')
                {
                    result.AppendElement(this.Filter());
                }
                result.WrapWithTag(c == '&' ? 0xa0 : 0xa1);
            }
            else if (c == '!')
            {
                this.position++;
                result = new TlvBuilder();
                result.AppendElement(this.Filter());
                result.WrapWithTag(0xa2);
            }
            else
            {
                int end = this.text.IndexOf(')', this.position);
                if (end < 0)
                {
                    throw this.Error();
                }
                result = this.Item(this.text.Substring(this.position, end - this.position));
                this.position = end;
            }
            if (this.position >= this.text.Length || this.text[this.position] != ')')
            {
                throw this.Error();
            }
            this.position++;
            return result;
        }

        private static byte[] Value(string value)
        {
            // \xx escapes stand for one byte each.
            List<byte> bytes = new List<byte>();
            byte[] raw = Encoding.UTF8.GetBytes(value);
            for (int i = 0; i < raw.Length; i++)
            {
                if (raw[i] == '\\' && i + 2 < raw.Length)
                {
                    bytes.Add(Convert.ToByte(Encoding.ASCII.GetString(raw, i + 1, 2), 16));
                    i += 2;
                }
                else
                {
                    bytes.Add(raw[i]);
                }
            }
            return bytes.ToArray();
        }

        private TlvBuilder Item(string item)
        {
            int eq = item.IndexOf('=');
            if (eq <= 0)
            {
                throw this.Error();
            }
            char op = item[eq - 1];
            string attribute = item.Substring(0, (op == '>' || op == '<' || op == '~') ? eq - 1 : eq).Trim();
            string value = item.Substring(eq + 1);
            TlvBuilder result = new TlvBuilder();
            if (op == '>' || op == '<' || op == '~')
            {
                result.AppendOctetString(Encoding.UTF8.GetBytes(attribute));
                result.AppendOctetString(Value(value));
                result.WrapWithTag(op == '>' ? 0xa5 : (op == '<' ? 0xa6 : 0xa8));
                return result;
            }
            if (value == "*")
            {
                return Present(attribute);
            }
            if (value.IndexOf('*') < 0)
            {
                result.AppendOctetString(Encoding.UTF8.GetBytes(attribute));
                result.AppendOctetString(Value(value));
                result.WrapWithTag(0xa3);
                return result;
            }
            // A value with stars is a substring match: initial, any and final parts.
            string[] parts = value.Split('*');
            TlvBuilder substrings = new TlvBuilder();
            for (int i = 0; i < parts.Length; i++)
            {
                if (parts[i].Length == 0)
                {
                    continue;
                }
                int tag = (i == 0) ? 0x80 : (i == parts.Length - 1 ? 0x82 : 0x81);
                substrings.AppendWithTag(Value(parts[i]), tag);
            }
            substrings.WrapAsSequence();
            result.AppendOctetString(Encoding.UTF8.GetBytes(attribute));
            result.AppendElement(substrings);
            result.WrapWithTag(0xa4);
            return result;
        }
    }
}
