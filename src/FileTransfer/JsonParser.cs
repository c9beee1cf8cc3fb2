namespace FileTransfer
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;

    /// <summary>The parse events a JSON parser raises on the engine that owns it.</summary>
    internal interface IJsonHandler
    {
        void StartElement(string element);
        void EndElement(string element);
        void FireCharacters(byte[] text);
        void FireIgnorableWhitespace(string text);
    }

    /// <summary>
    /// Parses JSON text for the Json and Rest engines: raises a start and an end element for the
    /// document, each member and each array item, the characters of each value and the white space
    /// between tokens, and (while building the tree is on) keeps the document as a tree of
    /// TreeNode under a root named "json", on which a path such as "/json/items/[2]/name" selects a
    /// node.
    /// </summary>
    internal sealed class JsonParser : TraceRecorder
    {
        private const string RootName = "json";

        private IJsonHandler handler;
        private bool buildingTree;
        private bool capture;
        private bool unescape;
        private TreeNode root;
        private TreeNode selected;
        private string text;
        private int pos;
        private Dictionary<TreeNode, int> ends;

        public JsonParser(object handler, object context) : base(context)
        {
            this.handler = handler as IJsonHandler;
            this.buildingTree = true;
            this.capture = true;
            this.unescape = true;
            this.ends = new Dictionary<TreeNode, int>();
            this.Reset();
        }

        public void Reset()
        {
            this.root = null;
            this.selected = null;
            this.text = "";
            this.pos = 0;
            this.ends.Clear();
        }

        public bool IsBuildingTree() { return this.buildingTree; }
        public void SetBuildingTree(bool value) { this.buildingTree = value; }

        /// <summary>Whether the text of each node is kept, for GetSelectedText.</summary>
        public bool IsCapturing() { return this.capture; }
        public void SetCaptureEnabled(bool value) { this.capture = value; }

        /// <summary>Whether escape sequences in strings are undone in values and events.</summary>
        public bool IsUnescapingStrings() { return this.unescape; }
        public void SetUnescapingStrings(bool value) { this.unescape = value; }

        /// <summary>Parses one JSON document; the tree, when built, starts selected at its root.</summary>
        public void FeedText(string json)
        {
            this.text = json ?? "";
            this.pos = 0;
            this.ends.Clear();
            this.root = this.buildingTree ? new TreeNode(null, RootName, 0) : null;
            this.selected = this.root;
            this.Whitespace();
            if (this.pos >= this.text.Length)
            {
                return;
            }
            this.StartElement(RootName);
            this.Value(this.root, 1);
            this.EndElement(RootName);
            this.Whitespace();
            if (this.pos < this.text.Length)
            {
                throw this.Error("Unexpected text after the JSON document");
            }
        }

        #region Selection

        public bool HasNode(string path)
        {
            return this.Find(path) != null;
        }

        public void SelectRequiredNode(string path)
        {
            TreeNode node = this.Find(path);
            if (node == null)
            {
                throw new ProtocolException(1103, "XPath does not exist: " + path);
            }
            this.selected = node;
        }

        private TreeNode Find(string path)
        {
            if (this.root == null || path == null || path.Length == 0)
            {
                return null;
            }
            TokenReader reader = new TokenReader(path, "/");
            if (!reader.HasNext())
            {
                return this.root;
            }
            // An absolute path starts at the root, which may name itself; a relative one at the selection.
            return path.StartsWith("/") ? this.root.SelectNode(reader, true) : this.Selected().SelectNode(reader, false);
        }

        private TreeNode Selected()
        {
            if (this.selected == null)
            {
                throw new ProtocolException(1103, "No JSON document has been parsed.");
            }
            return this.selected;
        }

        /// <summary>The name of the selected node.</summary>
        public string GetSelectedValue() { return this.Selected().GetLabel(); }

        /// <summary>The name of the selected node's parent.</summary>
        public string GetSelectedChildName()
        {
            TreeNode parent = this.Selected().GetParent();
            return (parent == null) ? "" : parent.GetLabel();
        }

        public string GetCurrentPath() { return this.Selected().GetFullPath(); }

        /// <summary>The value of the selected node; empty for an object or an array.</summary>
        public string GetSelectedContent() { return this.Selected().GetValue(); }

        /// <summary>The JSON text of the selected node, while capturing is on.</summary>
        public string GetSelectedText()
        {
            TreeNode node = this.Selected();
            int end;
            if (!this.capture || !this.ends.TryGetValue(node, out end))
            {
                return "";
            }
            return this.text.Substring(node.position, end - node.position);
        }

        public ExtendedArrayList GetSelectedChildren() { return this.Selected().GetChildren(); }

        #endregion

        #region Parsing

        private void Value(TreeNode node, int level)
        {
            this.Whitespace();
            if (this.pos >= this.text.Length)
            {
                throw this.Error("Unexpected end of the JSON document");
            }
            int start = this.pos;
            if (node != null)
            {
                node.position = start;
                node.level = level;
            }
            char c = this.text[this.pos];
            if (c == '{')
            {
                this.pos++;
                this.Members(node, level);
            }
            else if (c == '[')
            {
                this.pos++;
                this.Items(node, level);
            }
            else
            {
                string value = (c == '"') ? this.String() : this.Literal();
                if (node != null)
                {
                    node.SetValue(value);
                }
                this.Characters(value);
            }
            if (node != null)
            {
                this.ends[node] = this.pos;
            }
        }

        private void Members(TreeNode node, int level)
        {
            this.Whitespace();
            if (this.Take('}'))
            {
                return;
            }
            do
            {
                this.Whitespace();
                if (this.pos >= this.text.Length || this.text[this.pos] != '"')
                {
                    throw this.Error("A member name was expected");
                }
                string name = this.String();
                this.Whitespace();
                if (!this.Take(':'))
                {
                    throw this.Error("':' was expected");
                }
                TreeNode child = this.Child(node, name);
                this.StartElement(name);
                this.Value(child, level + 1);
                this.EndElement(name);
                this.Whitespace();
            }
            while (this.Take(','));
            if (!this.Take('}'))
            {
                throw this.Error("'}' was expected");
            }
        }

        private void Items(TreeNode node, int level)
        {
            this.Whitespace();
            if (this.Take(']'))
            {
                return;
            }
            do
            {
                TreeNode child = this.Child(node, "");
                this.StartElement("");
                this.Value(child, level + 1);
                this.EndElement("");
                this.Whitespace();
            }
            while (this.Take(','));
            if (!this.Take(']'))
            {
                throw this.Error("']' was expected");
            }
        }

        private TreeNode Child(TreeNode parent, string name)
        {
            if (parent == null)
            {
                return null;
            }
            TreeNode child = new TreeNode(parent, name, this.pos);
            parent.AppendChild(child);
            return child;
        }

        /// <summary>A string token; returns its content, unescaped unless unescaping is off.</summary>
        private string String()
        {
            this.pos++;
            StringBuilder value = new StringBuilder();
            int start = this.pos;
            while (true)
            {
                if (this.pos >= this.text.Length)
                {
                    throw this.Error("Unterminated string");
                }
                char c = this.text[this.pos++];
                if (c == '"')
                {
                    break;
                }
                if (c != '\\')
                {
                    value.Append(c);
                    continue;
                }
                if (this.pos >= this.text.Length)
                {
                    throw this.Error("Unterminated string");
                }
                char e = this.text[this.pos++];
                switch (e)
                {
                    case 'b': value.Append('\b'); break;
                    case 'f': value.Append('\f'); break;
                    case 'n': value.Append('\n'); break;
                    case 'r': value.Append('\r'); break;
                    case 't': value.Append('\t'); break;
                    case 'u':
                        if (this.pos + 4 > this.text.Length)
                        {
                            throw this.Error("Bad escape sequence");
                        }
                        value.Append((char)int.Parse(this.text.Substring(this.pos, 4), NumberStyles.HexNumber));
                        this.pos += 4;
                        break;
                    default: value.Append(e); break;
                }
            }
            return this.unescape ? value.ToString() : this.text.Substring(start, this.pos - 1 - start);
        }

        /// <summary>A number, true, false or null.</summary>
        private string Literal()
        {
            int start = this.pos;
            while (this.pos < this.text.Length && ",:]} \t\r\n".IndexOf(this.text[this.pos]) < 0)
            {
                this.pos++;
            }
            if (this.pos == start)
            {
                throw this.Error("A value was expected");
            }
            return this.text.Substring(start, this.pos - start);
        }

        private void Whitespace()
        {
            int start = this.pos;
            while (this.pos < this.text.Length && char.IsWhiteSpace(this.text[this.pos]))
            {
                this.pos++;
            }
            if (this.pos > start && this.handler != null)
            {
                this.handler.FireIgnorableWhitespace(this.text.Substring(start, this.pos - start));
            }
        }

        private bool Take(char c)
        {
            if (this.pos < this.text.Length && this.text[this.pos] == c)
            {
                this.pos++;
                return true;
            }
            return false;
        }

        private ProtocolException Error(string message)
        {
            return new ProtocolException(1102, message + " at position " + this.pos + ".");
        }

        private void StartElement(string name)
        {
            if (this.handler != null)
            {
                this.handler.StartElement(name);
            }
        }

        private void EndElement(string name)
        {
            if (this.handler != null)
            {
                this.handler.EndElement(name);
            }
        }

        private void Characters(string value)
        {
            if (this.handler != null)
            {
                this.handler.FireCharacters(Encoding.UTF8.GetBytes(value));
            }
        }

        #endregion
    }
}
