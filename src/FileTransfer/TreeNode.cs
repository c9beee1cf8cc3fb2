/*
 * Represents one node in a tree of labelled text values, keeping its children in a doubly linked
 * list with first and last pointers and a count. SelectNode reads a path from a TokenReader one
 * token per level. Two special tokens select the node itself or its parent, a plain name picks the
 * first child whose label matches, and a selector between two marker strings picks the n-th match
 * from the front or a match counted from the back. During selection the chosen ordinal is stored
 * in index, which GetFullPath uses to name unlabelled nodes as it walks up through parents.
 */
using System;

namespace FileTransfer
{
    internal class TreeNode : ConfigBase
    {
        /// <summary>
        /// The previous and next links only connect children of the same parent.
        /// </summary>
        private TreeNode parent;
        private TreeNode previous;
        private TreeNode next;
        private TreeNode firstChild;
        private TreeNode lastChild;

        /// <summary>
        /// Holds the node's text, which SetValue replaces as a whole.
        /// </summary>
        internal TextBuffer values;
        internal int position;
        internal int level;

        private int childCount;
        private String label;
        /// <summary>
        /// SelectNode sets this to the ordinal a selector resolved to, and GetDisplayName uses it
        /// for unlabelled nodes; otherwise it stays 0.
        /// </summary>
        private int index;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TreeNode()
        {
            this.values = new TextBuffer();
            childCount = 0;
            label = TextConstants.Empty;
            index = 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TreeNode(TreeNode parent, String label, int position)
        {
            this.values = new TextBuffer();
            childCount = 0;
            this.label = TextConstants.Empty;
            index = 0;
            this.label = label;
            this.parent = parent;
            this.position = position;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public String GetLabel()
        {
            string result = label;
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetLabel(String value)
        {
            label = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private String GetDisplayName()
        {
            // An unlabelled node is rendered with its index between the same opening and closing
            // strings that SelectNode splits selectors on.
            return label.Length > 0 ? label : (StringTable.StringLookup.Get(106062) + index + StringTable.StringLookup.Get(42262));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public String GetFullPath()
        {
            // Recurses up to the root, and each level adds a separator before its display name, so
            // even a root path starts with the separator.
            String prefix = "";
            if (parent != null)
            {
                prefix = parent.GetFullPath();
            }
            String path = prefix + StringTable.StringLookup.Get(19546) + GetDisplayName();
            return path;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TreeNode GetParent()
        {
            TreeNode result = parent;
            return result;
        }

        /// <summary>
        /// Returns detached copies that have no parent or sibling links, index 0 and their own
        /// value buffer, so changing them leaves this tree untouched. Only label, position and
        /// value are copied, not grandchildren.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExtendedArrayList GetChildren()
        {
            ExtendedArrayList children = new ExtendedArrayList(childCount);
            TreeNode child = firstChild;
            while (child != null)
            {
                TreeNode copy = new TreeNode(null, child.label, child.position);
                copy.SetValue(child.GetValue());
                children.Add(copy);
                child = child.next;
            }
            return children;
        }

        /// <summary>
        /// Resolves the reader's remaining tokens from this node, one token per level, recursing
        /// with matchSelf false so that only the first token may match this node. Returns null when
        /// nothing matches, a numeric ordinal is out of range or a selector has an unrecognised
        /// form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TreeNode SelectNode(TokenReader reader, bool matchSelf)
        {
            TreeNode found = null;
            String name = reader.NextToken();
            // These two comparisons are exact and case-sensitive, and a match skips selector
            // parsing.
            if (name.Equals(StringTable.StringLookup.Get(2440)))
            {
                found = this;
            }
            else if (name.Equals(StringTable.StringLookup.Get(317818)))
            {
                found = parent;
            }
            else
            {
                int number = 0;
                int offset = 0;
                String selector = "";
                // A name containing the opening marker is split: the trimmed text before the
                // marker becomes the name, and the trimmed text up to the next closing marker
                // becomes the selector.
                if ((number = name.IndexOf(StringTable.StringLookup.Get(106062))) > -1)
                {
                    offset = name.IndexOf(StringTable.StringLookup.Get(42262), number);
                    selector = StringUtil.SubstringRange(name, number + 1, offset).Trim();
                    name = StringUtil.SubstringRange(name, 0, number).Trim();
                }
                // Without children a selector is ignored and the plain-name branch runs, which
                // finds no child.
                if (selector.Length > 0 && firstChild != null)
                {
                    // A numeric selector n counts matching children from the front. With name a,
                    // selector 2 and children a, b, a, the count falls to 1 at the first a and to
                    // 0 at the third child, which is returned with index 2. The range check uses
                    // childCount of all children, not only matching ones.
                    if (IsNumeric(selector))
                    {
                        number = ParseNumber(selector);
                        if (number >= 1 && number <= childCount)
                        {
                            if (!matchSelf)
                            {
                                found = firstChild;
                                while (found != null)
                                {
                                    if (found.MatchesName(name))
                                    {
                                        number--;
                                    }
                                    if (number == 0)
                                    {
                                        break;
                                    }
                                    found = found.next;
                                }
                                if (found != null)
                                {
                                    found.index = ParseNumber(selector);
                                }
                            }
                            else
                            {
                                // At the first level only ordinal 1 is accepted, and the result
                                // then comes from the self-match below.
                                if (number != 1)
                                {
                                    return null;
                                }
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else if (selector.StartsWith(StringTable.StringLookup.Get(324634)))
                    {
                        // This form counts matches from the back, first skipping as many matches
                        // as the optional number after the separator gives.
                        offset = 0;
                        int separator = 0;
                        if ((separator = selector.IndexOf(StringTable.StringLookup.Get(19368))) > -1)
                        {
                            String offsetText = StringUtil.SubstringFrom(selector, separator + 1).Trim();
                            // Empty offset text counts as numeric and gives offset 0.
                            if (IsNumeric(offsetText))
                            {
                                offset = ParseNumber(offsetText);
                            }
                            else
                            {
                                return null;
                            }
                        }
                        // lastChild is non-null here because firstChild is, and AppendChild made
                        // this node its parent.
                        found = lastChild;
                        // The index comes from childCount alone, whatever the labels: with 5
                        // children and offset 1 it is 4.
                        int lastIndex = found.parent.childCount - offset;
                        while (found != null)
                        {
                            if (found.MatchesName(name))
                            {
                                if (offset == 0)
                                {
                                    break;
                                }
                                offset--;
                            }
                            found = found.previous;
                        }
                        if (found != null)
                        {
                            found.index = lastIndex;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    // At the first level a plain name never selects a child; only the self-match
                    // below can succeed.
                    if (!matchSelf)
                    {
                        found = firstChild;
                        while (found != null)
                        {
                            if (found.MatchesName(name))
                            {
                                break;
                            }
                            found = found.next;
                        }
                    }
                }
            }
            // A self-match replaces whatever the branches above found.
            if (matchSelf && this.MatchesName(name))
            {
                found = this;
            }
            // Remaining tokens continue from the found node, and a null result stops the
            // recursion.
            if (reader.HasNext() && found != null)
            {
                return found.SelectNode(reader, false);
            }
            return found;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool MatchesName(String name)
        {
            // An empty name or the marker name matches any label; otherwise labels are compared
            // ignoring case.
            if (!(name.Length == 0 || name.Equals(StringTable.StringLookup.Get(8606))))
            {
                bool matches = StringUtil.EqualsIgnoreCase(label, name);
                return matches;
            }
            else
            {
                return true;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsNumeric(String text)
        {
            // Empty text returns true, and Char.IsDigit also accepts non-ASCII decimal digits.
            int i = 0;
            while (i < text.Length)
            {
                if (!Char.IsDigit(text[i]))
                {
                    return false;
                }
                i = i + 1;
            }
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static int ParseNumber(String text)
        {
            int result = 0;
            int i = 0;
            while (i < text.Length)
            {
                // Builds the value left to right, so "307" gives 3, then 30, then 307. Subtracting
                // 48 maps only '0' to '9' to their digit values.
                result = result * 10 + (text[i] - 48);
                i = i + 1;
            }
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AppendChild(TreeNode child)
        {
            // Appending always inserts after the current last child.
            child.parent = this;
            InsertAfter(lastChild, child);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InsertAfter(TreeNode after, TreeNode child)
        {
            // The count rises before the branch, so both paths count the new child.
            childCount = childCount + 1;
            // From AppendChild, after is lastChild, so following is null and the child becomes the
            // new last.
            if (firstChild == null || lastChild == null || after == null)
            {
                InsertFirst(child);
                return;
            }
            TreeNode following = after.next;
            after.next = child;
            child.previous = after;
            child.next = following;
            if (following == null)
            {
                lastChild = child;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InsertFirst(TreeNode child)
        {
            TreeNode first = firstChild;
            // In an empty list the child becomes both first and last.
            if (first == null)
            {
                firstChild = lastChild = child;
                child.next = null;
                child.previous = null;
                return;
            }
            child.next = firstChild;
            firstChild.previous = child;
            firstChild = child;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public String GetValue()
        {
            String result = this.values.ToText();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetValue(String value)
        {
            // The buffer is cleared before appending so the old text is fully replaced.
            this.values.Truncate(0);
            this.values.Append(value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override Object Clone()
        {
            // MemberwiseClone is shallow, so the copy shares the values buffer and the parent and
            // sibling links with this node.
            object copy = MemberwiseClone();
            return copy;
        }
    }
}
