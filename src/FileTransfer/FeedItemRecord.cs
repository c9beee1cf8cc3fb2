/*
 * Wraps a ConfigNode whose values are read and written under fifteen static key strings. Most keys
 * have a reader that forwards to the base GetValueAt and a writer that forwards to SetValueAt;
 * Flag is handled only through IsFlagged, WriteStatus and SetFlagged, which keep it in step with
 * Status through the flagged field. A record can be built from a scanned RouteNode, which caches
 * an opening text built from the node's parameters, or from the empty constructors; CountKeys can
 * then load a whole text. GetKey returns the cached text until Dirty is set and rebuilds it with
 * WriteTo after that, and SetTrailer sets Dirty and adds a trailer that WriteChildren emits.
 */
using System;
using System.Linq;

namespace FileTransfer
{
    internal partial class FeedItemRecord : ConfigNode
    {
        /// <summary>
        /// Key strings for the stored values, filled in by the static constructor. They are public
        /// and writable, and each reader and writer uses the value current at the time of the call.
        /// </summary>
        public static string Identifier;
        public static string Name;
        public static string Owner;
        public static string Sender;
        public static string Subject;
        public static string Region;
        public static string Category;
        public static string Origin;
        public static string Recipient;
        public static string Copy;
        public static string Status;
        public static string Flag;
        public static string Kind;
        public static string Tag;
        public static string Reference;

        /// <summary>
        /// Text that GetKey returns while Dirty is false. It is set by the scanning constructor, by
        /// CountKeys, and by GetKey when it rebuilds.
        /// </summary>
        private string cachedText;
        /// <summary>
        /// Extra text that WriteChildren emits after the base children when it is not empty; after
        /// construction only SetTrailer changes it.
        /// </summary>
        private string trailer;
        /// <summary>
        /// Last known flag state. IsFlagged falls back to it when no Flag value is stored, and
        /// WriteStatus uses it to choose the Flag text.
        /// </summary>
        private bool flagged;

        /// <summary>
        /// Both public constructors delegate to the three-string constructor and pass empty strings
        /// for the arguments they omit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FeedItemRecord()
            : this("", "", "")
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FeedItemRecord(string name, string value)
            : this(name, value, "")
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal FeedItemRecord(MarkupScanner scanner, RouteNode node, bool flag)
            : base(scanner, node, flag)
        {
            // None of these fields has an initializer and this constructor chains only to the
            // base, so they are set here; scanned records start with flagged true.
            cachedText = "";
            trailer = "";
            flagged = true;
            TextBuffer buffer = new TextBuffer(StringTable.StringLookup.Get(339860));

            ExtendedArrayList parameters = node.Parameters;
            for (int index = 0; index < parameters.GetCount(); index++)
            {
                // Each parameter is cast to NamespaceDeclaration, so a parameter of any other type
                // throws InvalidCastException.
                NamespaceDeclaration label = (NamespaceDeclaration)parameters.GetAt(index);
                // A declaration with a prefix adds its prefix and local name framed by three
                // looked-up strings; a declaration without a prefix adds only its local name
                // framed by two.
                if (label.GetPrefix().Length > 0)
                {
                    string[] parts = new string[5];
                    parts[0] = StringTable.StringLookup.Get(339874);
                    parts[1] = label.GetPrefix();
                    parts[2] = StringTable.StringLookup.Get(296864);
                    parts[3] = label.GetLocalName();
                    parts[4] = StringTable.StringLookup.Get(19306);
                    buffer.Append(string.Concat(parts));
                }
                else
                {
                    buffer.Append(string.Concat(StringTable.StringLookup.Get(339892), label.GetLocalName(), StringTable.StringLookup.Get(19306)));
                }
            }
            // The scanner's text between node.Weight and node.Priority is wrapped in two more
            // looked-up strings and closes the cached opening text.
            buffer.Append(string.Concat(StringTable.StringLookup.Get(19524), scanner.ExtractText(node.Weight, node.Priority), StringTable.StringLookup.Get(339912)));
            cachedText = buffer.ToText();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetKey()
        {
            // While Dirty is set, every call rebuilds the text and caches it. Dirty is not cleared
            // here, so the rebuilding repeats until CountKeys clears it.
            if (Dirty)
            {
                TextBuffer buffer = new TextBuffer();
                WriteTo(buffer);
                cachedText = buffer.ToText();
            }
            return cachedText;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CountKeys(string text)
        {
            // Reset runs first. The parsed top frame is then loaded into this record, and each of
            // its child frames becomes a new ConfigNode added in sibling order.
            Reset();
            MarkupScanner scanner = new MarkupScanner(this, new object());
            scanner.Parse(text, true);
            RouteNode root = scanner.TopFrame;
            LoadFrom(scanner, root, false);
            RouteNode child = root.GetFirstChild();
            while (child != null)
            {
                ConfigNode node = new ConfigNode(scanner, child, true);
                if (node != null)
                {
                    Add(node);
                }
                child = child.GetNextSibling();
            }
            // The input text itself becomes the cached key, and Dirty is cleared only after
            // loading. GetKey therefore returns this text unchanged until something sets Dirty
            // again.
            cachedText = text;
            Dirty = false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetValue()
        {
            // Every reader needs the base prefix, because this class declares its own void
            // GetValueAt(string) that writes the Sender value, and an unqualified call would
            // resolve to that writer.
            string value = base.GetValueAt(Sender);
            return value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string HasContent()
        {
            string value = base.GetValueAt(Recipient);
            return value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ReadCopy()
        {
            string value = base.GetValueAt(Copy);
            return value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ReadSubject()
        {
            string value = base.GetValueAt(Subject);
            return value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ReadName()
        {
            string value = base.GetValueAt(Name);
            return value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ReadKind()
        {
            string value = base.GetValueAt(Kind);
            return value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ReadTag()
        {
            string value = base.GetValueAt(Tag);
            return value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ReadReference()
        {
            string value = base.GetValueAt(Reference);
            return value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ReadStatus()
        {
            string value = base.GetValueAt(Status);
            return value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsFlagged()
        {
            // A stored, non-empty Flag takes precedence and refreshes flagged. The result is true
            // only when Flag equals the looked-up text that WriteStatus and SetFlagged write for
            // true. With no Flag stored, the last flagged value is returned; for example, a
            // freshly scanned record returns true.
            if (base.GetValueAt(Flag).Length > 0)
            {
                flagged = base.GetValueAt(Flag).Equals(StringTable.StringLookup.Get(324856));
            }
            return flagged;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ReadOwner()
        {
            string value = base.GetValueAt(Owner);
            return value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ReadRegion()
        {
            string value = base.GetValueAt(Region);
            return value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ReadCategory()
        {
            string value = base.GetValueAt(Category);
            return value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ReadOrigin()
        {
            string value = base.GetValueAt(Origin);
            return value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ReadIdentifier()
        {
            string value = base.GetValueAt(Identifier);
            return value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetValueAt(string value)
        {
            SetValueAt(Sender, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetValue(string value)
        {
            SetValueAt(Recipient, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetAttribute(string value)
        {
            SetValueAt(Copy, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteSubject(string value)
        {
            SetValueAt(Subject, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteName(string value)
        {
            SetValueAt(Name, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FindChild(string value)
        {
            // Writes the Kind value that ReadKind reads.
            SetValueAt(Kind, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteTag(string value)
        {
            SetValueAt(Tag, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteReference(string value)
        {
            SetValueAt(Reference, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteStatus(string value)
        {
            // Status and Flag move together. An empty status also clears Flag, and a non-empty
            // status writes the Flag text for the current flagged state. value must not be null,
            // because its Length is read after SetValueAt.
            SetValueAt(Status, value);
            if (value.Length == 0)
            {
                SetValueAt(Flag, "");
            }
            else
            {
                string flagText;
                // Example: after SetFlagged(false) is called with no status, WriteStatus with a
                // non-empty text stores the false-state Flag text.
                if (!flagged)
                {
                    flagText = StringTable.StringLookup.Get(128784);
                }
                else
                {
                    flagText = StringTable.StringLookup.Get(324856);
                }
                SetValueAt(Flag, flagText);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetFlagged(bool value)
        {
            // flagged is updated even when there is no status, so a later WriteStatus picks it up;
            // Flag itself is written only while a status is present.
            flagged = value;
            if (ReadStatus().Length > 0)
            {
                string flagText;
                if (!value)
                {
                    flagText = StringTable.StringLookup.Get(128784);
                }
                else
                {
                    flagText = StringTable.StringLookup.Get(324856);
                }
                SetValueAt(Flag, flagText);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteOwner(string value)
        {
            SetValueAt(Owner, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteRegion(string value)
        {
            SetValueAt(Region, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteCategory(string value)
        {
            SetValueAt(Category, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteOrigin(string value)
        {
            SetValueAt(Origin, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteIdentifier(string value)
        {
            SetValueAt(Identifier, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetTrailer(string value)
        {
            // Setting Dirty makes the next GetKey rebuild the text, so the new trailer appears in
            // it.
            trailer = value;
            Dirty = true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object Clone()
        {
            // The copy starts empty. Children that implement ICloneable are cast to ConfigNode and
            // cloned, which throws if such a child is not a ConfigNode; all other children are
            // added as the same shared instance.
            FeedItemRecord copy = new FeedItemRecord();
            for (int index = 0; index < GetCount(); index++)
            {
                if (GetAt(index) is System.ICloneable)
                {
                    copy.Add(((ConfigNode)GetAt(index)).Clone());
                }
                else
                {
                    copy.Add(GetAt(index));
                }
            }
            // Only the children and the trailer carry over, not cachedText or flagged. SetTrailer
            // leaves the copy Dirty, so its GetKey rebuilds from the copied children.
            copy.SetTrailer(trailer);
            return copy;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void WriteChildren(TextBuffer buffer)
        {
            base.WriteChildren(buffer);
            // When the trailer is not empty, it follows the base children and ends with a
            // looked-up suffix.
            if (trailer.Length > 0)
            {
                buffer.Append(trailer + StringTable.StringLookup.Get(42034));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static FeedItemRecord()
        {
            // Each key string is looked up once, when the type is first used.
            Identifier = StringTable.StringLookup.Get(297788);
            Name = StringTable.StringLookup.Get(9450);
            Owner = StringTable.StringLookup.Get(332388);
            Sender = StringTable.StringLookup.Get(334674);
            Subject = StringTable.StringLookup.Get(338196);
            Region = StringTable.StringLookup.Get(337746);
            Category = StringTable.StringLookup.Get(190650);
            Origin = StringTable.StringLookup.Get(339930);
            Recipient = StringTable.StringLookup.Get(263142);
            Copy = StringTable.StringLookup.Get(339826);
            Status = StringTable.StringLookup.Get(338216);
            Flag = StringTable.StringLookup.Get(339954);
            Kind = StringTable.StringLookup.Get(339990);
            Tag = StringTable.StringLookup.Get(340026);
            Reference = StringTable.StringLookup.Get(340058);
        }
    }
}
