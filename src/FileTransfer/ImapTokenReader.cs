namespace FileTransfer
{
    using System;
    using System.Text;

    /// <summary>
    /// Reads the items of a mail server's response line: atoms, quoted strings (given back without
    /// their quotes), literals ({n} and n characters) and parenthesized lists (given back whole,
    /// parentheses included). Past the last item an empty text is read.
    /// </summary>
    internal sealed class ImapTokenReader
    {
        private readonly string text;
        private readonly int end;
        private int position;

        public ImapTokenReader(string text) : this(text, false)
        {
        }

        /// <summary>With inner set, the text is one parenthesized list and its items are read.</summary>
        public ImapTokenReader(string text, bool inner)
        {
            this.text = text ?? "";
            this.end = this.text.Length;
            this.position = 0;
            if (inner)
            {
                string trimmed = this.text.Trim();
                if (trimmed.StartsWith("(") && trimmed.EndsWith(")"))
                {
                    this.text = trimmed.Substring(1, trimmed.Length - 2);
                    this.end = this.text.Length;
                }
            }
        }

        private void SkipSpaces()
        {
            while (this.position < this.end && char.IsWhiteSpace(this.text[this.position]))
            {
                this.position++;
            }
        }

        public bool HasMore()
        {
            this.SkipSpaces();
            return this.position < this.end;
        }

        public string ReadNext()
        {
            return this.ReadToken(false);
        }

        /// <summary>The next item; a quoted string keeps its quotes only when asked to.</summary>
        public string ReadToken(bool keepQuotes)
        {
            this.SkipSpaces();
            if (this.position >= this.end)
            {
                return "";
            }
            int start = this.position;
            char c = this.text[start];
            if (c == '"')
            {
                TextBuffer value = new TextBuffer();
                this.position = ReadQuoted(this.text, start, value);
                return keepQuotes ? this.text.Substring(start, this.position - start) : value.ToText();
            }
            if (c == '(')
            {
                int depth = 0;
                bool quoted = false;
                for (; this.position < this.end; this.position++)
                {
                    char d = this.text[this.position];
                    if (quoted)
                    {
                        if (d == '\\')
                        {
                            this.position++;
                        }
                        else if (d == '"')
                        {
                            quoted = false;
                        }
                        continue;
                    }
                    if (d == '"')
                    {
                        quoted = true;
                    }
                    else if (d == '(')
                    {
                        depth++;
                    }
                    else if (d == ')' && --depth == 0)
                    {
                        this.position++;
                        break;
                    }
                }
                return this.text.Substring(start, this.position - start);
            }
            if (c == '{')
            {
                int close = this.text.IndexOf('}', start);
                int length;
                if (close > start && int.TryParse(this.text.Substring(start + 1, close - start - 1), out length))
                {
                    int dataStart = close + 1;
                    while (dataStart < this.end && (this.text[dataStart] == '\r' || this.text[dataStart] == '\n'))
                    {
                        dataStart++;
                    }
                    length = Math.Min(length, this.end - dataStart);
                    this.position = dataStart + length;
                    return this.text.Substring(dataStart, length);
                }
            }
            // An atom runs to the next space or parenthesis; brackets keep their contents
            // together (BODY[HEADER.FIELDS (A B)]).
            int brackets = 0;
            while (this.position < this.end)
            {
                char d = this.text[this.position];
                if (d == '[')
                {
                    brackets++;
                }
                else if (d == ']')
                {
                    brackets--;
                }
                else if (brackets <= 0 && (char.IsWhiteSpace(d) || d == '(' || d == ')'))
                {
                    break;
                }
                this.position++;
            }
            if (this.position == start)
            {
                this.position++;
            }
            return this.text.Substring(start, this.position - start);
        }

        /// <summary>
        /// Reads a quoted string (or an atom) at start into the buffer, without quotes and
        /// escapes; returns the position after it.
        /// </summary>
        public static int ReadQuoted(string text, int start, TextBuffer buffer)
        {
            int i = start;
            if (i < text.Length && text[i] == '"')
            {
                for (i++; i < text.Length && text[i] != '"'; i++)
                {
                    if (text[i] == '\\' && i + 1 < text.Length)
                    {
                        i++;
                    }
                    buffer.Append(text[i]);
                }
                return Math.Min(i + 1, text.Length);
            }
            for (; i < text.Length && !char.IsWhiteSpace(text[i]) && text[i] != '(' && text[i] != ')'; i++)
            {
                buffer.Append(text[i]);
            }
            return i;
        }

        /// <summary>The value as a quoted string; unless forced, a plain atom stays as it is.</summary>
        public static string Quote(string value, bool force)
        {
            value = value ?? "";
            bool plain = value.Length > 0;
            foreach (char c in value)
            {
                if (c <= ' ' || c >= 127 || "(){%*\"\\]".IndexOf(c) >= 0)
                {
                    plain = false;
                    break;
                }
            }
            if (plain && !force)
            {
                return value;
            }
            StringBuilder quoted = new StringBuilder("\"");
            foreach (char c in value)
            {
                if (c == '"' || c == '\\')
                {
                    quoted.Append('\\');
                }
                quoted.Append(c);
            }
            return quoted.Append('"').ToString();
        }
    }
}
