namespace FileTransfer
{
    using System;
    using System.Collections;

    /// <summary>
    /// An element of a parsed XML document: its names, its attributes (Rules, EntryRecord items)
    /// and namespace declarations (Parameters, NamespaceDeclaration items), its text, its children, and its place
    /// in the source text (Index: start of the start tag, Weight: start of the content, Priority:
    /// start of the end tag, Ordinal: end of the element).
    /// </summary>
    internal class RouteNode : ICloneable
    {
        private RouteNode parent;
        private string prefix;
        private string name;
        private string namespaceUri;
        private string qualifiedName;
        private ExtendedArrayList children;

        internal ExtendedArrayList Rules;
        internal ExtendedArrayList Parameters;
        internal TextBuffer Buffer;
        internal int Index;
        internal int Weight;
        internal int Priority;
        internal int Ordinal;

        public RouteNode() : this(null, "", "", "", "", new ExtendedArrayList(), new ExtendedArrayList(), -1, -1)
        {
        }

        public RouteNode(RouteNode parent, RouteSettings symbol, ExtendedArrayList rules, ExtendedArrayList parameters, int start, int contentStart)
            : this(parent, symbol.Prefix, symbol.Name, symbol.Root, symbol.QualifiedName, rules, parameters, start, contentStart)
        {
        }

        public RouteNode(RouteNode parent, string prefix, string name, string namespaceUri, string qualifiedName, ExtendedArrayList rules, ExtendedArrayList parameters, int start, int contentStart)
        {
            this.parent = parent;
            this.prefix = prefix ?? "";
            this.name = name ?? "";
            this.namespaceUri = namespaceUri ?? "";
            this.qualifiedName = qualifiedName ?? "";
            this.Rules = rules ?? new ExtendedArrayList();
            this.Parameters = parameters ?? new ExtendedArrayList();
            this.Buffer = new TextBuffer();
            this.children = new ExtendedArrayList();
            this.Index = start;
            this.Weight = contentStart;
            this.Priority = contentStart;
            this.Ordinal = contentStart;
        }

        /// <summary>Sets the names; the qualified name is the prefix and the name joined by a colon.</summary>
        public void Configure(string prefix, string name, string namespaceUri)
        {
            this.prefix = prefix ?? "";
            this.name = name ?? "";
            this.namespaceUri = namespaceUri ?? "";
            this.qualifiedName = (this.prefix.Length > 0) ? this.prefix + ":" + this.name : this.name;
        }

        public RouteNode GetParent() { return this.parent; }

        public string GetName() { return this.name; }

        public string GetPrefix() { return this.prefix; }

        /// <summary>The namespace URI.</summary>
        public string GetRoot() { return this.namespaceUri; }

        /// <summary>The qualified name as written in the document.</summary>
        public string GetFullPath() { return this.qualifiedName; }

        public string GetBufferText() { return this.Buffer.ToText(); }

        public void SetBufferText(string value)
        {
            this.Buffer = new TextBuffer();
            this.Buffer.Append(value ?? "");
        }

        #region Children

        public int GetChildCount() { return this.children.Count; }

        public int CountChildren() { return this.children.Count; }

        public RouteNode ChildAt(int index) { return (RouteNode) this.children[index]; }

        public ExtendedArrayList GetChildren() { return new ExtendedArrayList(this.children); }

        public RouteNode GetFirstChild() { return (this.children.Count > 0) ? (RouteNode) this.children[0] : null; }

        public RouteNode GetNextSibling()
        {
            if (this.parent == null)
            {
                return null;
            }
            int index = this.parent.children.IndexOf(this);
            return (index >= 0 && index + 1 < this.parent.children.Count) ? (RouteNode) this.parent.children[index + 1] : null;
        }

        public void AddChild(RouteNode child)
        {
            child.parent = this;
            this.children.Add(child);
        }

        public void Insert(RouteNode child, int index)
        {
            child.parent = this;
            this.children.Insert(Math.Min(Math.Max(index, 0), this.children.Count), child);
        }

        public void InsertAt(RouteNode child, int index) { this.Insert(child, index); }

        public void RemoveChild(RouteNode child)
        {
            this.children.Remove(child);
            child.parent = null;
        }

        public void RemoveAt(int index)
        {
            RouteNode child = this.ChildAt(index);
            this.RemoveChild(child);
        }

        /// <summary>
        /// The element a path of qualified names separated by slashes leads to, each step taking
        /// the first child of that name ("name[2]" the second); null when there is none.
        /// </summary>
        public RouteNode FindChild(string path)
        {
            RouteNode node = this;
            foreach (string step in path.Split('/'))
            {
                if (step.Length == 0)
                {
                    continue;
                }
                node = node.Step(step);
                if (node == null)
                {
                    return null;
                }
            }
            return node;
        }

        public void RemoveByPath(string path)
        {
            RouteNode node = this.FindChild(path);
            if (node != null && node != this && node.parent != null)
            {
                node.parent.RemoveChild(node);
            }
        }

        /// <summary>One step down: "name", "name[n]" (1-based among children of that name), "[n]" or "*".</summary>
        private RouteNode Step(string step)
        {
            if (step == ".")
            {
                return this;
            }
            if (step == "..")
            {
                return this.parent;
            }
            string stepName = step;
            int wanted = 1;
            int open = step.IndexOf('[');
            if (open >= 0 && step.EndsWith("]"))
            {
                stepName = step.Substring(0, open);
                int number;
                if (!int.TryParse(step.Substring(open + 1, step.Length - open - 2), out number))
                {
                    return null;
                }
                wanted = number;
            }
            int seen = 0;
            foreach (RouteNode child in this.children)
            {
                if (stepName.Length == 0 || stepName == "*" || child.qualifiedName == stepName || child.name == stepName)
                {
                    seen++;
                    if (seen == wanted)
                    {
                        return child;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Follows the remaining steps of a path from this element. An absolute path starts with
        /// the name of this (root) element.
        /// </summary>
        public RouteNode ResolveRoute(TokenReader reader, bool absolute)
        {
            RouteNode node = this;
            bool first = absolute;
            while (reader.HasNext() && node != null)
            {
                string step = reader.NextToken();
                if (first)
                {
                    first = false;
                    string rootName = step;
                    int open = step.IndexOf('[');
                    if (open >= 0)
                    {
                        rootName = step.Substring(0, open);
                    }
                    if (rootName != "*" && rootName != node.qualifiedName && rootName != node.name)
                    {
                        return null;
                    }
                    continue;
                }
                node = node.Step(step);
            }
            return node;
        }

        /// <summary>The absolute path of this element, with the position of each step among its namesakes.</summary>
        public string BuildPathChain()
        {
            if (this.parent == null)
            {
                return "/" + this.qualifiedName;
            }
            int position = 0;
            foreach (RouteNode sibling in this.parent.children)
            {
                if (sibling.qualifiedName == this.qualifiedName)
                {
                    position++;
                }
                if (sibling == this)
                {
                    break;
                }
            }
            return this.parent.BuildPathChain() + "/" + this.qualifiedName + "[" + position + "]";
        }

        #endregion

        /// <summary>Whether the element has the attribute given with the value given.</summary>
        public bool HasRule(string name, string value)
        {
            for (int i = 0; i < this.Rules.GetCount(); i++)
            {
                EntryRecord rule = (EntryRecord) this.Rules.GetAt(i);
                if (rule.GetName() == name && rule.GetDetail() == value)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>A deep copy without a parent.</summary>
        public object Clone()
        {
            RouteNode copy = new RouteNode(null, this.prefix, this.name, this.namespaceUri, this.qualifiedName, new ExtendedArrayList(this.Rules), new ExtendedArrayList(this.Parameters), this.Index, this.Weight);
            copy.Priority = this.Priority;
            copy.Ordinal = this.Ordinal;
            copy.SetBufferText(this.GetBufferText());
            foreach (RouteNode child in this.children)
            {
                copy.AddChild((RouteNode) child.Clone());
            }
            return copy;
        }
    }

    /// <summary>The names of an element or attribute: prefix, local name, namespace URI and qualified name.</summary>
    internal sealed class RouteSettings
    {
        internal string Prefix;
        internal string Name;
        internal string Root;
        internal string QualifiedName;

        /// <summary>A name as written, with no namespace resolved: "p:name" gives prefix p and name "name".</summary>
        public RouteSettings(string qualifiedName)
        {
            this.QualifiedName = qualifiedName ?? "";
            int colon = this.QualifiedName.IndexOf(':');
            this.Prefix = (colon > 0) ? this.QualifiedName.Substring(0, colon) : "";
            this.Name = (colon > 0) ? this.QualifiedName.Substring(colon + 1) : this.QualifiedName;
            this.Root = "";
        }

        public RouteSettings(string prefix, string name, string namespaceUri, string qualifiedName)
        {
            this.Prefix = prefix ?? "";
            this.Name = name ?? "";
            this.Root = namespaceUri ?? "";
            this.QualifiedName = qualifiedName ?? "";
        }
    }

    /// <summary>A namespace declaration: the prefix and the URI it stands for.</summary>
    internal sealed class NamespaceDeclaration : ICloneable
    {
        private string uri;
        private string prefix;
        private bool optional;

        public NamespaceDeclaration() : this("", "")
        {
        }

        public NamespaceDeclaration(string uri, string prefix)
        {
            this.uri = uri ?? "";
            this.prefix = prefix ?? "";
        }

        public string GetPrefix() { return this.prefix; }

        public void SetPrefix(string value) { this.prefix = value ?? ""; }

        /// <summary>The namespace URI.</summary>
        public string GetLocalName() { return this.uri; }

        public void SetLocalName(string value) { this.uri = value ?? ""; }

        public bool MatchesName(string uri) { return this.uri == uri; }

        /// <summary>Set once the declaration has been written.</summary>
        public bool IsOptional() { return this.optional; }

        public void SetOptional(bool value) { this.optional = value; }

        public object Clone() { return this.MemberwiseClone(); }
    }

    /// <summary>A stack whose top is at position 0.</summary>
    internal sealed class ObjectStack
    {
        private readonly ArrayList items = new ArrayList();

        public void Push(object item) { this.items.Add(item); }

        public object Pop()
        {
            object top = this.Peek();
            this.items.RemoveAt(this.items.Count - 1);
            return top;
        }

        public object Peek() { return this.items[this.items.Count - 1]; }

        public object PeekAt(int depth) { return this.items[this.items.Count - 1 - depth]; }

        public int Count() { return this.items.Count; }

        public bool IsEmpty() { return this.items.Count == 0; }

        public void Clear() { this.items.Clear(); }
    }

    /// <summary>An element open in the XML writer, with the namespaces it declares.</summary>
    internal sealed class OpenElement
    {
        internal string prefix;
        internal string localName;
        internal string namespaceUri;
        internal bool isLocked;
        internal readonly NamespaceList children = new NamespaceList();

        public OpenElement(string prefix, string localName, string namespaceUri)
        {
            this.prefix = prefix ?? "";
            this.localName = localName ?? "";
            this.namespaceUri = namespaceUri ?? "";
        }

        /// <summary>The element's qualified name.</summary>
        public string GetFullName()
        {
            return (this.prefix.Length > 0) ? this.prefix + ":" + this.localName : this.localName;
        }

        /// <summary>Declares a prefix for a namespace on this element.</summary>
        public NamespaceDeclaration AddChild(string prefix, string uri)
        {
            NamespaceDeclaration declaration = new NamespaceDeclaration(uri, prefix);
            this.children.Add(declaration);
            return declaration;
        }

        /// <summary>The declaration of the prefix on this element, or null.</summary>
        public NamespaceDeclaration FindChild(string prefix)
        {
            for (int i = 0; i < this.children.GetCount(); i++)
            {
                NamespaceDeclaration declaration = (NamespaceDeclaration) this.children.GetAt(i);
                if (declaration.GetPrefix() == prefix)
                {
                    return declaration;
                }
            }
            return null;
        }

        internal sealed class NamespaceList : ArrayList
        {
            public int GetCount() { return this.Count; }

            public object GetAt(int index) { return this[index]; }
        }
    }
}
