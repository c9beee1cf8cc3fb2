/*
 * Keeps a tree of RouteNode elements, each with child nodes, a text value and a list of named
 * EntryRecord attributes, and reads and writes values in it by path strings. GetValue, SetValue
 * and RemoveValue split a path into child names and an optional trailing attribute name, while
 * GetIntValue and SetIntAttribute take one child name plus an attribute and store small type codes
 * as text. Every write sets isDirty, and GetText then rebuilds the serialized text from the tree
 * through WriteEntries, WriteChildren, WriteContent and Escape, caching it until the next write.
 * Load replaces the tree with one parsed from text and takes that text as the cache, so the input
 * comes back unchanged until something is edited.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FileTransfer
{
        /// <summary>
        /// The static keys below are path strings resolved from the string table once, when the
        /// type is initialized; they are plain public static fields, so reassigning one changes the
        /// path used by every instance.
        /// </summary>
        internal class ConfigFile : ConfigBase
        {
            /// <summary>
            /// RootKey is not read through GetValue; it is the name given to nodes that SetValue
            /// creates and to the scanner's current name in Load.
            /// </summary>
            public static string RootKey = StringTable.StringLookup.Get(297994);
            public static string ServerKey = StringTable.StringLookup.Get(297188);
            public static string UserKey = StringTable.StringLookup.Get(297216);
            public static string PathKey = StringTable.StringLookup.Get(297242);
            public static string DatabaseKey = StringTable.StringLookup.Get(297266);
            public static string PortKey = StringTable.StringLookup.Get(297298);
            public static string TimeoutKey = StringTable.StringLookup.Get(297332);
            public static string NameKey = StringTable.StringLookup.Get(298054);
            public static string CountKey = StringTable.StringLookup.Get(297362);
            public static string SchemeKey = StringTable.StringLookup.Get(297390);
            public static string HostKey = StringTable.StringLookup.Get(297428);
            public static string LogLevelKey = StringTable.StringLookup.Get(297464);
            public static string LogPathKey = StringTable.StringLookup.Get(298072);
            public static string ModeKey = StringTable.StringLookup.Get(298094);
            public static string CharsetKey = StringTable.StringLookup.Get(297532);
            public static string TagKey = StringTable.StringLookup.Get(298112);
            public static string ExtensionKey = StringTable.StringLookup.Get(297540);
            public static string EncodingKey = StringTable.StringLookup.Get(297562);
            public static string RegionKey = StringTable.StringLookup.Get(297592);
            public static string AliasKey = StringTable.StringLookup.Get(297618);
            public static string LabelKey = StringTable.StringLookup.Get(297638);
            public static string CommentKey = StringTable.StringLookup.Get(297662);
            public static string NoteKey = StringTable.StringLookup.Get(298128);
            public static string OwnerKey = StringTable.StringLookup.Get(298148);
            public static string OriginKey = StringTable.StringLookup.Get(297696);
            public static string LimitKey = StringTable.StringLookup.Get(297712);
            public static string SourceKey = StringTable.StringLookup.Get(190650);
            public static string TargetKey = StringTable.StringLookup.Get(298170);
            public static string DepthKey = StringTable.StringLookup.Get(298188);
            public static string TitleKey = StringTable.StringLookup.Get(297788);
            public static string RetryCountKey = StringTable.StringLookup.Get(297802);
            public static string FallbackKey = StringTable.StringLookup.Get(297826);

            /// <summary>
            /// Fallback integers for Count, Limit, Depth and RetryCount, returned by their getters
            /// only when the tree has no matching attribute.
            /// </summary>
            private int countValue;
            private int limitValue;
            private int depthValue;
            private int retryCountValue;

            /// <summary>
            /// Position at which Load inserts the parsed tree under parent; -1 means it is not
            /// inserted anywhere.
            /// </summary>
            public int Index;
            /// <summary>
            /// Never null after construction, because the constructor builds a default node when
            /// none is passed.
            /// </summary>
            protected internal RouteNode Root;
            private RouteNode parent;
            /// <summary>
            /// True means cachedText no longer matches the tree and GetText must rebuild it.
            /// </summary>
            public bool isDirty;
            /// <summary>
            /// Last serialized or loaded text; it is returned only while isDirty is false and it is
            /// non-empty.
            /// </summary>
            private string cachedText;
            /// <summary>
            /// Items written as declarations on the outer element; WriteEntries casts each item to
            /// NamespaceDeclaration.
            /// </summary>
            private ExtendedArrayList entries;

            public ConfigFile()
                : this(null, null, -1, "")
            {
            }
            /// <summary>
            /// text must not be null, since its Length is read; a non-empty text is taken as the
            /// current serialization, so GetText returns it as is while the root has children and
            /// nothing has changed.
            /// </summary>
            public ConfigFile(RouteNode root, RouteNode parentNode, int index, string text)
            {
                this.Index = -1;
                this.Root = null;
                this.parent = null;
                this.isDirty = true;
                this.cachedText = TextConstants.Empty;
                this.entries = new ExtendedArrayList();
                if (root == null)
                {
                    // The default root gets parentNode as its parent, two table strings as its
                    // naming fields and two fresh, empty lists.
                    root = new RouteNode(parentNode, "", StringTable.StringLookup.Get(195554), "", StringTable.StringLookup.Get(195554), new ExtendedArrayList(), new ExtendedArrayList(), -1, -1);
                }
                this.Root = root;
                this.parent = parentNode;
                this.Index = index;
                // With empty text isDirty stays true, so the first GetText on a populated root
                // serializes the tree rather than returning the empty cache.
                if (text.Length > 0)
                {
                    this.isDirty = false;
                }
                this.cachedText = text;
            }

            /// <summary>
            /// Chains through the three-argument constructor, so an empty name and extension are
            /// passed to the setters.
            /// </summary>
            public ConfigFile(string title) : this(title, "", "")
            {
            }

            public ConfigFile(string title, string name) : this(title, name, "")
            {
            }

            /// <summary>
            /// Each setter runs after the default constructor has built a root; an empty argument
            /// goes to RemoveValue, and SetTitle and SetName also rewrite their paired integer
            /// attribute.
            /// </summary>
            public ConfigFile(string title, string name, string extension)
                : this()
            {
                this.SetTitle(title);
                this.SetName(name);
                this.SetExtension(extension);
            }
            
            public RouteNode GetRoot()
            {
                RouteNode root = this.Root;
                return root;
            }
            
            /// <summary>
            /// Replaces the list object itself, so later changes the caller makes to it show up in
            /// WriteEntries.
            /// </summary>
            public void SetEntries(ExtendedArrayList list)
            {
                this.entries = list;
            }

            /// <summary>
            /// Linear scan that returns the first record whose name matches exactly, with case, or
            /// null; every item in the list must be an EntryRecord, or the cast throws.
            /// </summary>
            protected internal EntryRecord FindEntry(ExtendedArrayList list, string name)
            {
                for (int j = 0; j < list.GetCount(); ++j)
                {
                    if (((EntryRecord)list.GetAt(j)).GetName().Equals(name))
                    {
                        return (EntryRecord)list.GetAt(j);
                    }
                }
                return null;
            }
            
            /// <summary>
            /// Returns the type code (0 to 3) that ParseType derives from the attribute's text, or
            /// -1 when the child or the attribute is missing; ParseType itself never yields -1.
            /// </summary>
            public int GetIntValue(string path)
            {
                RouteNode node = this.Root;
                string attributeName = "";
                int result = -1;
                // The path must contain the separator from 78286. When it is absent, IndexOf gives
                // -1, so the attribute name becomes the whole path, while the substring range up
                // to -1 is handled by StringUtil. The path is treated as one child name, not split
                // on 19546 as GetValue does.
                int separatorIndex = path.IndexOf(StringTable.StringLookup.Get(78286));
                attributeName = StringUtil.SubstringFrom(path, separatorIndex + 1);
                path = StringUtil.SubstringRange(path, 0, path.IndexOf(StringTable.StringLookup.Get(78286)));
                // Only direct children of the root are searched, so these keys hold one level of
                // nesting at most.
                node = node.FindChild(path);
                // FindEntry runs twice on the same list, once to test and once to read; both
                // return the same first match.
                if (node != null && this.FindEntry(node.Rules, attributeName) != null)
                {
                    result = ParseType(this.FindEntry(node.Rules, attributeName).GetDetail());
                }
                else
                {
                    result = -1;
                }
                return result;
            }
            
            /// <summary>
            /// Walks the tree one child per path token and returns "" as soon as a step is missing,
            /// so an absent value and an empty value look the same to callers.
            /// </summary>
            public string GetValue(string path)
            {
                // A path with no 19546 separator becomes a single token, meaning one child of the
                // root.
                string[] obj_tokens = StringUtil.SplitTextPlain(path, StringTable.StringLookup.Get(19546));
                RouteNode element = this.Root;
                string attributeName = "";
                for (int i = 0; i < obj_tokens.Length; i++)
                {
                    string token = obj_tokens[i];
                    // The test is > 0, not >= 0, so a token that starts with the 78286 separator
                    // is not split and is looked up whole as a child name.
                    if (token.IndexOf(StringTable.StringLookup.Get(78286)) > 0)
                    {
                        attributeName = StringUtil.SubstringFrom(token, token.IndexOf(StringTable.StringLookup.Get(78286)) + 1);
                        token = StringUtil.SubstringRange(token, 0, token.IndexOf(StringTable.StringLookup.Get(78286)));
                    }
                    // attributeName keeps the last split seen, so the attribute is always read
                    // from the final node reached, whatever token carried it.
                    element = element.FindChild(token);
                    if (element == null)
                    {
                        return "";
                    }
                }
                // With an attribute name the node's text is ignored, and a missing attribute gives
                // "" rather than null.
                if (attributeName.Length > 0)
                {
                    if (this.FindEntry(element.Rules, attributeName) == null)
                    {
                        return "";
                    }
                    return this.FindEntry(element.Rules, attributeName).GetDetail();
                }
                // Without an attribute name the result is the node's own text, which WriteChildren
                // writes only for nodes without children.
                return element.GetBufferText();
            }
            
            public string GetServer()
            {
                string value = this.GetValue(ServerKey);
                return value;
            }
            
            public string GetUser()
            {
                string value = this.GetValue(UserKey);
                return value;
            }
            
            public string GetPath()
            {
                string value = this.GetValue(PathKey);
                return value;
            }
            
            public string GetDatabase()
            {
                string value = this.GetValue(DatabaseKey);
                return value;
            }
            
            public string GetPort()
            {
                string value = this.GetValue(PortKey);
                return value;
            }
            
            public string GetTimeout()
            {
                string value = this.GetValue(TimeoutKey);
                return value;
            }
            
            public string GetName()
            {
                string value = this.GetValue(NameKey);
                return value;
            }
            
            /// <summary>
            /// Because GetIntValue returns 0 to 3 whenever the attribute exists, countValue is used
            /// only when the child or attribute is missing from the tree.
            /// </summary>
            public int GetCount()
            {
                int value = this.GetIntValue(CountKey);
                // Example: with no matching attribute GetIntValue gives -1, so after SetCount(7)
                // this returns 7; once an attribute exists its parsed code replaces the field.
                return (value != -1) ? value : countValue;
            }
            
            public string GetScheme()
            {
                string value = this.GetValue(SchemeKey);
                return value;
            }
            
            public string GetHost()
            {
                string value = this.GetValue(HostKey);
                return value;
            }
            
            public string GetLogLevel()
            {
                string value = this.GetValue(LogLevelKey);
                return value;
            }
            
            public string GetLogPath()
            {
                string value = this.GetValue(LogPathKey);
                return value;
            }
            
            public string GetMode()
            {
                string value = this.GetValue(ModeKey);
                return value;
            }
            
            public string GetCharset()
            {
                string value = this.GetValue(CharsetKey);
                return value;
            }
            
            public string GetTag()
            {
                string value = this.GetValue(TagKey);
                return value;
            }
            
            public string GetExtension()
            {
                string value = this.GetValue(ExtensionKey);
                return value;
            }
            
            public string GetEncoding()
            {
                string value = this.GetValue(EncodingKey);
                return value;
            }
            
            public string GetRegion()
            {
                string value = this.GetValue(RegionKey);
                return value;
            }
            
            public string GetAlias()
            {
                string value = this.GetValue(AliasKey);
                return value;
            }
            
            public string GetLabel()
            {
                string value = this.GetValue(LabelKey);
                return value;
            }
            
            public string GetComment()
            {
                string value = this.GetValue(CommentKey);
                return value;
            }
            
            public string GetNote()
            {
                string value = this.GetValue(NoteKey);
                return value;
            }
            
            public string GetOwner()
            {
                string value = this.GetValue(OwnerKey);
                return value;
            }
            
            public string GetOrigin()
            {
                string value = this.GetValue(OriginKey);
                return value;
            }
            
            /// <summary>
            /// Same fallback rule as GetCount, using limitValue.
            /// </summary>
            public int GetLimit()
            {
                int value = this.GetIntValue(LimitKey);
                return (value != -1) ? value : limitValue;
            }
            
            public string GetSource()
            {
                string value = this.GetValue(SourceKey);
                return value;
            }
            
            public string GetTarget()
            {
                string value = this.GetValue(TargetKey);
                return value;
            }
            
            /// <summary>
            /// Same fallback rule as GetCount, using depthValue.
            /// </summary>
            public int GetDepth()
            {
                int value = this.GetIntValue(DepthKey);
                return (value != -1) ? value : depthValue;
            }
            
            public string GetTitle()
            {
                string value = this.GetValue(TitleKey);
                return value;
            }
            
            /// <summary>
            /// Same fallback rule as GetCount, using retryCountValue.
            /// </summary>
            public int GetRetryCount()
            {
                int value = this.GetIntValue(RetryCountKey);
                return (value != -1) ? value : retryCountValue;
            }
            
            public string GetFallback()
            {
                string value = this.GetValue(FallbackKey);
                return value;
            }
            
            public void SetServer(string value)
            {
                this.SetValue(ServerKey, value);
            }
            
            public void SetUser(string value)
            {
                this.SetValue(UserKey, value);
            }
            
            public void SetPath(string value)
            {
                this.SetValue(PathKey, value);
            }
            
            public void SetDatabase(string value)
            {
                this.SetValue(DatabaseKey, value);
            }
            
            public void SetPort(string value)
            {
                this.SetValue(PortKey, value);
            }
            
            public void SetTimeout(string value)
            {
                this.SetValue(TimeoutKey, value);
            }
            
            /// <summary>
            /// Writing the name also rewrites the Count attribute from the current count, so the
            /// two values are updated together.
            /// </summary>
            public void SetName(string value)
            {
                this.SetValue(NameKey, value);
                // An empty name passes true, which first removes the Count path from the root, so
                // after that SetIntAttribute usually finds no child and writes nothing.
                this.SetIntAttribute(CountKey, this.GetCount(), value.Length == 0);
            }
            
            /// <summary>
            /// The field is set before the attribute, so GetCount still returns value if
            /// SetIntAttribute returns early because the Count child is absent.
            /// </summary>
            public void SetCount(int value)
            {
                this.countValue = value;
                this.SetIntAttribute(CountKey, value, false);
            }
            
            public void SetScheme(string value)
            {
                this.SetValue(SchemeKey, value);
            }
            
            public void SetHost(string value)
            {
                this.SetValue(HostKey, value);
            }
            
            public void SetLogLevel(string value)
            {
                this.SetValue(LogLevelKey, value);
            }
            
            public void SetLogPath(string value)
            {
                this.SetValue(LogPathKey, value);
            }
            
            public void SetMode(string value)
            {
                this.SetValue(ModeKey, value);
            }
            
            public void SetCharset(string value)
            {
                this.SetValue(CharsetKey, value);
            }
            
            public void SetTag(string value)
            {
                this.SetValue(TagKey, value);
            }
            
            public void SetExtension(string value)
            {
                this.SetValue(ExtensionKey, value);
            }
            
            public void SetEncoding(string value)
            {
                this.SetValue(EncodingKey, value);
            }
            
            public void SetRegion(string value)
            {
                this.SetValue(RegionKey, value);
            }
            
            public void SetAlias(string value)
            {
                this.SetValue(AliasKey, value);
            }
            
            public void SetLabel(string value)
            {
                this.SetValue(LabelKey, value);
            }
            
            public void SetComment(string value)
            {
                this.SetValue(CommentKey, value);
            }
            
            public void SetNote(string value)
            {
                this.SetValue(NoteKey, value);
            }
            
            public void SetOwner(string value)
            {
                this.SetValue(OwnerKey, value);
            }
            
            /// <summary>
            /// Pairs Origin with Limit in the same way SetName pairs Name with Count.
            /// </summary>
            public void SetOrigin(string value)
            {
                this.SetValue(OriginKey, value);
                this.SetIntAttribute(LimitKey, this.GetLimit(), value.Length == 0);
            }
            
            public void SetLimit(int value)
            {
                this.limitValue = value;
                this.SetIntAttribute(LimitKey, value, false);
            }

            public void SetSource(string value)
            {
                this.SetValue(SourceKey, value);
            }

            /// <summary>
            /// Pairs Target with Depth, and an empty target triggers removal of the Depth path
            /// first.
            /// </summary>
            public void SetTarget(string value)
            {
                this.SetValue(TargetKey, value);
                this.SetIntAttribute(DepthKey, this.GetDepth(), value.Length == 0);
            }

            public void SetDepth(int value)
            {
                this.depthValue = value;
                this.SetIntAttribute(DepthKey, value, false);
            }

            /// <summary>
            /// Pairs Title with RetryCount; the title constructor calls this first, before SetName
            /// and SetExtension.
            /// </summary>
            public void SetTitle(string value)
            {
                this.SetValue(TitleKey, value);
                this.SetIntAttribute(RetryCountKey, this.GetRetryCount(), value.Length == 0);
            }

            public void SetRetryCount(int value)
            {
                this.retryCountValue = value;
                this.SetIntAttribute(RetryCountKey, value, false);
            }
            
            public void SetFallback(string value)
            {
                this.SetValue(FallbackKey, value);
            }
            
            /// <summary>
            /// nValue is turned into text through TypeToText, so only 0 to 3 produce a non-empty
            /// value; any other number stores "". The attribute is written only when the child
            /// already exists, because this method never creates nodes.
            /// </summary>
            private void SetIntAttribute(string path,
                            int nValue,
                            bool bValue)
            {
                RouteNode element = this.Root;
                string attributeName = "";
                int separatorIndex = path.IndexOf(StringTable.StringLookup.Get(78286));
                attributeName = StringUtil.SubstringFrom(path, separatorIndex + 1);
                path = StringUtil.SubstringRange(path, 0, path.IndexOf(StringTable.StringLookup.Get(78286)));

                // When bValue is true the child path is removed before the lookup below, so that
                // lookup normally fails and the method returns without writing.
                if (bValue)
                {
                    this.Root.RemoveByPath(path);
                }

                // The child is looked up directly under the root, so the key holds a single child
                // name, as in GetIntValue.
                if (element.FindChild(path) != null)
                {
                    element = element.FindChild(path);
                }
                else
                {
                    return;
                }

                EntryRecord info = null;

                // An existing attribute is updated in place, which keeps its position in the Rules
                // list and therefore in the written output.
                info = this.FindEntry(element.Rules, attributeName);
                if (info == null)
                {
                    info = new EntryRecord(attributeName, "", "",
                          this.TypeToText(nValue));
                    element.Rules.Add(info);
                }
                else
                {
                    info.Detail = this.TypeToText(nValue);
                }
                // isDirty is set only when an attribute was actually written; the early return
                // above leaves it unchanged.
                this.isDirty = true;
            }
            
            /// <summary>
            /// Creates any missing nodes along the path and then sets either an attribute or the
            /// final node's text, depending on whether a token held the 78286 separator.
            /// </summary>
            public void SetValue(string path,
                    string value)
            {
                // An empty value deletes instead of storing "", so a later GetValue returns ""
                // because the entry is gone.
                if (value.Length == 0)
                {
                    this.RemoveValue(path);
                    return;
                }

                string[] obj_tokens = StringUtil.SplitTextPlain(path, StringTable.StringLookup.Get(19546));
                RouteNode element = this.Root;
                string attributeName = "";

                for (int i = 0; i < obj_tokens.Length; i++)
                {
                    string token = obj_tokens[i];
                    // The same > 0 rule as GetValue, so reads and writes split tokens in the same
                    // way.
                    if (token.IndexOf(StringTable.StringLookup.Get(78286)) > 0)
                    {
                        attributeName = StringUtil.SubstringFrom(token, token.IndexOf(StringTable.StringLookup.Get(78286)) + 1);
                        token = StringUtil.SubstringRange(token, 0, token.IndexOf(StringTable.StringLookup.Get(78286)));
                    }
                    if (element.FindChild(token) != null)
                    {
                        element = element.FindChild(token);
                    }
                    else
                    {
                        // A new node gets RootKey in its configuration and is fetched again
                        // through FindChild after AddChild, so element points at the node the tree
                        // holds.
                        RouteNode node = new RouteNode();
                        node.Configure("", token, RootKey);
                        element.AddChild(node);
                        element = element.FindChild(token);
                    }

                }
                // Only the attribute is written here; the node's text is left as it was.
                if (attributeName.Length > 0)
                {
                    EntryRecord info = null;
                    info = this.FindEntry(element.Rules, attributeName);
                    if (info == null)
                    {
                        info = new EntryRecord(attributeName, "", "",
                              value);
                        element.Rules.Add(info);
                    }
                    else
                    {
                        info.Detail = value;
                    }
                    this.isDirty = true;
                }
                else
                {
                    // Setting text does not remove children; WriteChildren leaves out the text of
                    // a node that has children.
                    element.SetBufferText(value);
                    // Text writes mark the document dirty, as attribute writes in the branch
                    // above do.
                    this.isDirty = true;
                }
            }
            
            /// <summary>
            /// Clears an attribute or the node text, then removes nodes that have become empty; a
            /// missing step or a missing attribute returns early without setting isDirty.
            /// </summary>
            private void RemoveValue(string path)
            {

                // Uses the same token and separator rules as GetValue and SetValue, so a path
                // removes what SetValue stored under it.
                string[] obj_tokens = StringUtil.SplitTextPlain(path, StringTable.StringLookup.Get(19546));
                RouteNode node = this.Root;
                string attributeName = "";
                for (int i = 0; i < obj_tokens.Length; i++)
                {
                    string token = obj_tokens[i];
                    // As elsewhere, attributeName holds the split from the last token that
                    // contained the separator.
                    if (token.IndexOf(StringTable.StringLookup.Get(78286)) > 0)
                    {
                        attributeName = StringUtil.SubstringFrom(token, token.IndexOf(StringTable.StringLookup.Get(78286)) + 1);
                        token = StringUtil.SubstringRange(token, 0, token.IndexOf(StringTable.StringLookup.Get(78286)));
                    }

                    if (node.FindChild(token) != null)
                    {
                        node = node.FindChild(token);
                    }
                    else
                    {
                        return;
                    }
                }
                // Removing an attribute leaves the node's text unchanged, and removing text leaves
                // its attributes unchanged; either way the prune loop below then decides whether
                // the node stays.
                if (attributeName.Length > 0)
                {
                    EntryRecord entry = null;
                    entry = this.FindEntry(node.Rules, attributeName);
                    if (entry == null)
                    {
                        return;
                    }
                    // Removes the record found by FindEntry, so only the first record with that
                    // name goes when duplicates exist.
                    node.Rules.Remove(entry);
                }
                else
                {
                    // Clearing text writes "" rather than removing the node directly; the loop
                    // below removes it if nothing else is left.
                    node.SetBufferText("");
                }
                for (int i = obj_tokens.Length - 1; i >= 0; i--)
                {
                    // Prune the now-empty branch from the leaf upward, at most one level per path
                    // token. A node stays if it still has children or text, or if it has attributes other
                    // than the ones named by 210492. A node whose only attributes are type markers
                    // counts as empty and is removed. The walk stops at the first node that is
                    // kept, so nothing above it is touched.
                    if (!(node.GetChildCount() != 0 || node.GetBufferText().Length != 0 || (node.Rules.GetCount() != 0 && !this.HasOnlyTypeAttributes(node.Rules))))
                    {
                        RouteNode removed = node;
                        node = node.GetParent();
                        node.RemoveChild(removed);
                    }
                    else
                    {
                        break;
                    }
                }

                this.isDirty = true;
            }

            /// <summary>
            /// Returns true when every record's name equals the 210492 string, and also for an
            /// empty list; the caller checks for a non-empty list first. The scan does not stop
            /// early.
            /// </summary>
            private bool HasOnlyTypeAttributes(ExtendedArrayList list)
            {
                bool flag = true;
                for (int i = 0; i < list.GetCount(); i++)
                {
                    if (!((EntryRecord)list.ReadAt(i)).GetName().Equals(StringTable.StringLookup.Get(210492)))
                    {
                        flag = false;
                    }
                }
                return flag;
            }
            
            /// <summary>
            /// Serializes only when the root has children; otherwise the empty constant comes back
            /// and the cache is left untouched.
            /// </summary>
            public string GetText()
            {
                if (this.Root != null && this.Root.GetChildCount() > 0)
                {
                    // A cache is reused only when it is non-empty and the tree has not changed
                    // since it was built or loaded.
                    if (!this.isDirty && this.cachedText != null && this.cachedText.Length > 0)
                    {
                        return this.cachedText;
                    }
                    // Output is collected in a byte buffer and decoded once into cachedText, and
                    // isDirty is then cleared so repeated calls reuse the result.
                    GrowableByteBuffer byteArrayOutputStream = new GrowableByteBuffer();
                    this.WriteEntries(byteArrayOutputStream);
                    this.cachedText = byteArrayOutputStream.DecodeWithEncoding();
                    this.isDirty = false;
                    return this.cachedText;
                }
                // A root with no children produces TextConstants.Empty rather than an envelope with
                // no content.
                return TextConstants.Empty;
            }
            
            /// <summary>
            /// Parses text into a new tree through MarkupScanner, which is given this object, and
            /// replaces Root with the scanner's top frame.
            /// </summary>
            public virtual void Load(string text)
            {
                MarkupScanner element = new MarkupScanner( this , new object() );
                element.SetCurrentName(RootKey);
                element.ParseInternal(text, true, false);
                // An Index of 0 or more requires a parent, since the parsed frame is inserted into
                // it at that position.
                if (this.Index > -1)
                {
                    this.parent.InsertAt(element.TopFrame, this.Index);
                }
                // The old root is replaced rather than merged, so nodes from earlier SetValue
                // calls are discarded.
                this.Root = element.TopFrame;
                this.cachedText = text;
                this.isDirty = false;
            }
            
            /// <summary>
            /// Writes the outer element: a top-level file gets the 297844 prefix first and a nested
            /// one gets one level of indent, then each declaration, then the children one indent
            /// deeper, then the closing text.
            /// </summary>
            public void WriteEntries(GrowableByteBuffer buffer)
            {
                string indent = "";
                // parent decides the form: a nested file gets an indent and no prefix, while a
                // top-level file gets the prefix and no indent.
                if (this.parent != null)
                {
                    indent = StringTable.StringLookup.Get(47032);
                }
                else
                {
                    buffer.AppendText(StringTable.StringLookup.Get(297844));
                }
                buffer.AppendText(StringTable.StringLookup.Get(42034) + indent + StringTable.StringLookup.Get(297924));
                // Each item must be a NamespaceDeclaration; the cast throws for anything else
                // placed there through SetEntries.
                for (int j = 0; j < this.entries.GetCount(); j++)
                {
                    NamespaceDeclaration element = (NamespaceDeclaration)this.entries.ReadAt(j);
                    buffer.AppendText(StringTable.StringLookup.Get(296848));
                    // A prefix equal to the 296894 string is written without the 1324 separator
                    // and prefix, so that declaration is unprefixed.
                    if (!element.GetPrefix().Equals(StringTable.StringLookup.Get(296894)))
                    {
                        buffer.AppendText(StringTable.StringLookup.Get(1324));
                        buffer.AppendText(element.GetPrefix());
                    }
                    buffer.AppendText(StringTable.StringLookup.Get(296864));
                    buffer.AppendText(element.GetLocalName());
                    buffer.AppendText(StringTable.StringLookup.Get(19306));
                }
                buffer.AppendText(StringTable.StringLookup.Get(19524));
                // Children are indented one 47032 step deeper than the outer element.
                this.WriteChildren(this.Root, buffer, indent + StringTable.StringLookup.Get(47032));
                buffer.AppendText(StringTable.StringLookup.Get(42034) + indent + StringTable.StringLookup.Get(297940));
            }
            
            /// <summary>
            /// Recursively writes each child of node in list order, adding one 47032 indent step
            /// per level; for each child it writes the opening with its full path, then its
            /// attributes, then a short form, its children, or its text.
            /// </summary>
            private void WriteChildren(RouteNode node,
                    GrowableByteBuffer buffer,
                    string indent)
            {
                for (int j = 0; j < node.GetChildCount(); j++)
                {
                    RouteNode element = node.ChildAt(j);
                    // The element name comes from GetFullPath, and each element starts on a new
                    // line with the 42034 string plus the current indent.
                    buffer.AppendText(StringTable.StringLookup.Get(42034) + indent + StringTable.StringLookup.Get(19518) + element.GetFullPath());
                    for (int k = 0; k < element.Rules.GetCount(); k++)
                    {
                        EntryRecord entry = (EntryRecord)element.Rules.GetAt(k);
                        // An attribute with a non-empty prefix is written as prefix, the 1324
                        // separator and name; otherwise only its name is written.
                        string name = (entry.GetPrefix().Length <= 0)
                                         ? entry.GetName()
                                         : entry.GetPrefix() + StringTable.StringLookup.Get(1324) + entry.GetName();
                        // Attribute values are escaped with quotes included, because they sit
                        // between the 296864 and 19306 strings.
                        buffer.AppendText(StringTable.StringLookup.Get(6374) + name + StringTable.StringLookup.Get(296864) + Escape(entry.GetDetail(), true) + StringTable.StringLookup.Get(19306));
                    }
                    // A node with no children and no text is closed right away with the 296978
                    // string, so it has no separate closing text.
                    if (element.GetChildCount() == 0 && element.GetBufferText().Length == 0)
                    {
                        buffer.AppendText(StringTable.StringLookup.Get(296978));
                    }
                    else
                    {
                        buffer.AppendText(StringTable.StringLookup.Get(19524));
                        // A node with children writes them and closes on a new indented line; its
                        // own text is not written.
                        if (element.GetChildCount() > 0)
                        {
                            WriteChildren(element, buffer, indent + StringTable.StringLookup.Get(47032));
                            buffer.AppendText(StringTable.StringLookup.Get(42034) + indent + StringTable.StringLookup.Get(296986) + element.GetFullPath() + StringTable.StringLookup.Get(19524));
                        }
                        else
                        {
                            // A text-only node closes right after its content with no line break
                            // or indent, so the text is not padded with whitespace.
                            if (element.GetBufferText().Length > 0)
                            {
                                WriteContent(element, buffer);
                                buffer.AppendText(StringTable.StringLookup.Get(296986) + element.GetFullPath() + StringTable.StringLookup.Get(19524));
                            }
                        }
                    }
                }
            }
            
            /// <summary>
            /// Chooses how a node's text is written from its 210492 type attribute, parsed by
            /// ParseType.
            /// </summary>
            private void WriteContent(RouteNode node, GrowableByteBuffer buffer)
            {
                // An element without a type attribute has its text escaped as element content.
                if (this.FindEntry(node.Rules, StringTable.StringLookup.Get(210492)) == null)
                {
                    buffer.AppendText(Escape(node.GetBufferText(), false));
                    return;
                }
                string typeText = this.FindEntry(node.Rules, StringTable.StringLookup.Get(210492)).GetDetail();
                // Codes 0 and 1 are escaped and code 3 is written raw; code 2 may be wrapped.
                switch (ParseType(typeText))
                {
                    case 0:
                    case 1:
                        buffer.AppendText(Escape(node.GetBufferText(), false));                        
                        break;
                    case 3:
                        buffer.AppendText(node.GetBufferText());
                        break;
                    // Code 2 wraps the text in the 297004 and 297092 strings unless the text
                    // already has the 296994 string with no 19524 string before it.
                    case 2:
                        string content = node.GetBufferText();
                        // Example: if 296994 is at index 5 and 19524 is absent, IndexOf gives -1,
                        // and -1 < 5 wraps the text; if 19524 first appears at index 10, then 10 <
                        // 5 is false and the text is written as is.
                        if (content.IndexOf(StringTable.StringLookup.Get(296994)) < 0 || content.IndexOf(StringTable.StringLookup.Get(19524)) < content.IndexOf(StringTable.StringLookup.Get(296994)))
                        {
                            content = StringTable.StringLookup.Get(297004) + content + StringTable.StringLookup.Get(297092);
                        }
                        buffer.AppendText(content);                        
                        break;
                    default:
                        buffer.AppendText(node.GetBufferText());
                        break;
                }
            }
            /// <summary>
            /// Copies text one character at a time, replacing &amp;, &lt; and &gt; with table
            /// strings; a double quote is replaced only when escapeQuotes is true, and every other
            /// character is kept.
            /// </summary>
            private static string Escape(string text, bool escapeQuotes)
            {
                TextBuffer stringBuffer = new TextBuffer();
                for (int i = 0; i < text.Length; i++)
                {
                    char ch = text[i];
                    switch (ch)
                    {

                        case '&':
                            stringBuffer.Append(StringTable.StringLookup.Get(297132));
                            break;
                        case '"':
                            if (escapeQuotes)
                            {
                                stringBuffer.Append(StringTable.StringLookup.Get(297146));
                            }
                            else
                            {
                                stringBuffer.Append(ch);
                            }
                            break;
                        case '<':
                            stringBuffer.Append(StringTable.StringLookup.Get(297108));
                            break;
                        case '>':
                            stringBuffer.Append(StringTable.StringLookup.Get(297120));
                            break;
                        default:
                            stringBuffer.Append(ch);
                            break;
                    }

                }
                return stringBuffer.ToText();
            }
            /// <summary>
            /// Maps codes 0 to 3 to table strings and any other number to ""; ParseType turns the 1
            /// to 3 strings back into their codes.
            /// </summary>
            private string TypeToText(int type)
            {
                switch (type)
                {
                    case 0:
                        return StringTable.StringLookup.Get(12678);
                    case 1:
                        return StringTable.StringLookup.Get(297162);
                    case 2:
                        return StringTable.StringLookup.Get(297174);
                    case 3:
                        return StringTable.StringLookup.Get(297960);
                    default:
                        return "";
                }
            }
            
            /// <summary>
            /// Compares without case against three strings, giving 1, 2 or 3; anything else,
            /// including "" and the 12678 string written for code 0, gives 0.
            /// </summary>
            private int ParseType(string text)
            {
                bool flag = StringUtil.EqualsIgnoreCase(text, StringTable.StringLookup.Get(297162));
                int result;
                if (flag)
                {
                    result = 1;
                }
                else
                {
                    flag = StringUtil.EqualsIgnoreCase(text, StringTable.StringLookup.Get(297174));
                    if (flag)
                    {
                        result = 2;
                    }
                    else
                    {
                        flag = StringUtil.EqualsIgnoreCase(text, StringTable.StringLookup.Get(297960));
                        if (flag)
                        {
                            result = 3;
                        }
                        else
                        {
                            // Unknown text, like null-free empty text, falls back to 0, which
                            // WriteContent treats as escaped content.
                            result = 0;
                        }
                    }
                }
                return result;
            }

            /// <summary>
            /// MemberwiseClone is shallow, so the clone shares Root, parent and the entries list
            /// with this object, and a write through either one changes the tree both use.
            /// </summary>
            public override object Clone()
            {
                object cloneObj = this.MemberwiseClone();
                return cloneObj;
            }
        }

    }
