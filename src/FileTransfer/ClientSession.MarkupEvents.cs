/*
 * Rebuilds markup events as text for a ClientSession. Each event is appended to challengeBuffer as
 * its text wrapped in looked-up delimiter strings: start tags, end tags, processing instructions,
 * comments, special sections and meta events. Some element names also append markers to
 * textBuffer, and one name toggles insideScript. Attributes come from the shared elementContext,
 * not from the event arguments, so that context must already hold the current element's entries
 * when FireStartElement runs. The static constructor fills the lookup-derived constants, and
 * QualifiedName splits a name into prefix, local name and namespace and compares instances by Key
 * without case.
 */
namespace FileTransfer
{
    internal sealed partial class ClientSession : ProtocolChannel, ContentHandler
    {
        public void FireStartElement(string namespaceUri, string element, string qualifiedName, bool isEmpty)
        {
            // The opening delimiter and the name go out first, then the attributes, then the
            // closing delimiter, so the order of these appends fixes the layout of the tag.
            AppendText(challengeBuffer, StringTable.StringLookup.GetString(19518) + qualifiedName);
            // insideScript is set here and cleared in FireEndElement for the same name; nesting is
            // not counted, so an inner matching end clears it while an outer matching element is
            // still open.
            if (StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(320870)))
            {
                insideScript = true;
            }

            // Each entry of elementContext.entries becomes one attribute; with zero entries only
            // the name and the closing delimiter are written.
            for (int index = 0; index < elementContext.entries.GetCount(); index++)
            {
                EntryRecord attribute = (EntryRecord)elementContext.entries.GetAt(index);
                string name = attribute.GetName();
                string value = attribute.GetDetail();
                AppendText(challengeBuffer, StringTable.StringLookup.GetString(6374) + name);
                // An empty value writes the attribute name alone, with no separator and no quotes.
                if (value.Length > 0)
                {
                    // A double quote is used unless the looked-up string appears at index 1 or
                    // later, which gives a single quote; a match at index 0 and no match both give
                    // a double quote.
                    char quote = value.IndexOf(StringTable.StringLookup.GetString(19306)) <= 0 ? '"' : '\'';
                    AppendText(challengeBuffer, StringTable.StringLookup.GetString(19356) + quote);
                    foreach (char c in value.ToCharArray())
                    {
                        // Characters U+0001 through U+0005 are each replaced by their own
                        // looked-up string; every other character, including either quote
                        // character, is copied unchanged.
                        switch (c)
                        {
                            case '\u0001':
                                AppendText(challengeBuffer, StringTable.StringLookup.GetString(297108));
                                break;
                            case '\u0002':
                                AppendText(challengeBuffer, StringTable.StringLookup.GetString(297120));
                                break;
                            case '\u0003':
                                AppendText(challengeBuffer, StringTable.StringLookup.GetString(297132));
                                break;
                            case '\u0004':
                                AppendText(challengeBuffer, StringTable.StringLookup.GetString(320770));
                                break;
                            case '\u0005':
                                AppendText(challengeBuffer, StringTable.StringLookup.GetString(297146));
                                break;
                            default:
                                AppendChar(challengeBuffer, c);
                                break;
                        }
                    }
                    // The closing quote is the same character chosen for the opening one.
                    AppendChar(challengeBuffer, quote);
                }
            }

            AppendText(challengeBuffer, StringTable.StringLookup.GetString(19524));

            // One looked-up name makes textBuffer get the entry from 290358; any of the seventeen
            // names in the next branch makes it get the entry from 42034 instead.
            if (StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(259040)))
            {
                AppendText(textBuffer, StringTable.StringLookup.GetString(290358));
            }
            else if (StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(320952))
                || StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(320960))
                || StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(320968))
                || StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(320976))
                || StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(320984))
                || StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(320992))
                || StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(321000))
                || StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(321008))
                || StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(321016))
                || StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(321024))
                || StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(321032))
                || StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(321040))
                || StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(321048))
                || StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(321056))
                || StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(321064))
                || StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(321074))
                || StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(321082)))
            {
                AppendText(textBuffer, StringTable.StringLookup.GetString(42034));
            }

            // This test is separate from the chain above: 320960, 320968 and 320976 appear in both
            // lists, so those names append the 42034 string and then the 78278 string, while
            // 321090 and 321098 append only the latter.
            if (StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(321090))
                || StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(321098))
                || StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(320960))
                || StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(320968))
                || StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(320976)))
            {
                AppendText(textBuffer, StringTable.StringLookup.GetString(78278));
            }
        }

        public void FireEndElement(string namespaceUri, string element, string qualifiedName, bool isEmpty)
        {
            if (StringUtil.EqualsIgnoreCase(qualifiedName, StringTable.StringLookup.GetString(320870)))
            {
                insideScript = false;
            }
            // End tags are written whatever name arrives; nothing here checks that it matches an
            // open start tag.
            AppendText(challengeBuffer, StringTable.StringLookup.GetString(296986) + qualifiedName + StringTable.StringLookup.GetString(19524));
        }

        public void FirePI(string text)
        {
            // The text goes in unchanged between the delimiters, as do the comment, section and
            // meta texts below; unlike attribute values, none of them is scanned for control
            // characters.
            AppendText(challengeBuffer, StringTable.StringLookup.GetString(321106) + text + StringTable.StringLookup.GetString(19524));
        }

        public void FireComment(string text)
        {
            AppendText(challengeBuffer, StringTable.StringLookup.GetString(321114) + text + StringTable.StringLookup.GetString(321126));
        }

        public void FireSpecialSection(string sectionId, string text)
        {
            AppendText(challengeBuffer,
                StringTable.StringLookup.GetString(321176) + sectionId
                + StringTable.StringLookup.GetString(42244) + text
                + StringTable.StringLookup.GetString(273626));
        }

        public void FireMeta(string text)
        {
            AppendText(challengeBuffer, StringTable.StringLookup.GetString(321188) + text + StringTable.StringLookup.GetString(19524));
        }

        /// <summary>
        /// Assignments run in order and later ones read earlier fields: ListSlotC, ListSlotE,
        /// ListSlotG and ListSlotI repeat TextSlotC, ListSlotK holds TextSlotF, and EmptyStringList
        /// copies the Label and DefaultAllowed fields, so each of these must stay after the fields
        /// it reads.
        /// </summary>
        static ClientSession()
        {
            TextSlotA = StringTable.StringLookup.GetString(370644);
            // ByteSlotA is derived from TextSlotA, so the two must stay in step if either one
            // changes.
            ByteSlotA = StringUtil.EncodeDefault(TextSlotA);
            TextSlotB = StringTable.StringLookup.GetString(370680);
            TextSlotC = StringTable.StringLookup.GetString(370746);
            TextSlotD = StringTable.StringLookup.GetString(370814);
            TextSlotE = StringTable.StringLookup.GetString(370882);
            TextSlotF = StringTable.StringLookup.GetString(370956);
            TextSlotG = StringTable.StringLookup.GetString(371024);
            TextSlotH = StringTable.StringLookup.GetString(371056);
            TextSlotI = StringTable.StringLookup.GetString(371096);
            TextSlotJ = StringTable.StringLookup.GetString(371132);
            TextSlotK = StringTable.StringLookup.GetString(371162);
            TextSlotL = StringTable.StringLookup.GetString(371236);
            TextSlotM = StringTable.StringLookup.GetString(371266);
            TextSlotN = StringTable.StringLookup.GetString(371344);
            TextSlotO = StringTable.StringLookup.GetString(371406);
            // ListSlotA is a zero-length array, not null.
            ListSlotA = new string[0];
            // ListSlotB, ListSlotF and ListSlotH hold the same three lookups but are separate
            // arrays, so changing an element of one leaves the others untouched.
            ListSlotB = new string[]
            {
                StringTable.StringLookup.GetString(363846),
                StringTable.StringLookup.GetString(363190),
                StringTable.StringLookup.GetString(363770)
            };
            ListSlotC = new string[] { TextSlotC, TextSlotC, TextSlotC };
            ListSlotD = new string[]
            {
                StringTable.StringLookup.GetString(363846),
                StringTable.StringLookup.GetString(363770)
            };
            ListSlotE = new string[] { TextSlotC, TextSlotC };
            ListSlotF = new string[]
            {
                StringTable.StringLookup.GetString(363846),
                StringTable.StringLookup.GetString(363190),
                StringTable.StringLookup.GetString(363770)
            };
            ListSlotG = new string[] { TextSlotC, TextSlotC, TextSlotC };
            ListSlotH = new string[]
            {
                StringTable.StringLookup.GetString(363846),
                StringTable.StringLookup.GetString(363190),
                StringTable.StringLookup.GetString(363770)
            };
            ListSlotI = new string[] { TextSlotC, TextSlotC, TextSlotC };
            ListSlotJ = new string[] { StringTable.StringLookup.GetString(366848) };
            ListSlotK = new string[] { TextSlotF };
            DefaultMechanismsA = new string[]
            {
                StringTable.StringLookup.GetString(371470),
                StringTable.StringLookup.GetString(371488),
                StringTable.StringLookup.GetString(371500),
                StringTable.StringLookup.GetString(371512),
                StringTable.StringLookup.GetString(371520)
            };
            MechanismNames = new string[]
            {
                StringTable.StringLookup.GetString(371530),
                StringTable.StringLookup.GetString(371550),
                StringTable.StringLookup.GetString(371592),
                StringTable.StringLookup.GetString(371606),
                StringTable.StringLookup.GetString(371638)
            };
            LabelA = StringTable.StringLookup.GetString(371672);
            LabelB = StringTable.StringLookup.GetString(371706);
            LabelC = StringTable.StringLookup.GetString(371730);
            LabelD = StringTable.StringLookup.GetString(371752);
            LabelE = StringTable.StringLookup.GetString(371778);
            LabelF = StringTable.StringLookup.GetString(371830);
            LabelG = StringTable.StringLookup.GetString(371880);
            DefaultAllowedFirst = StringTable.StringLookup.GetString(371910);
            DefaultAllowedSecond = StringTable.StringLookup.GetString(371940);
            EmptyStringList = new string[]
            {
                LabelA,
                DefaultAllowedFirst,
                LabelB,
                DefaultAllowedSecond,
                LabelC,
                LabelD,
                LabelE,
                LabelF,
                LabelG
            };
            Defaults = new string[]
            {
                StringTable.StringLookup.GetString(371976),
                StringTable.StringLookup.GetString(67480),
                StringTable.StringLookup.GetString(330986),
                StringTable.StringLookup.GetString(371988),
                StringTable.StringLookup.GetString(301960)
            };
            HeaderNames = new string[]
            {
                StringTable.StringLookup.GetString(372000),
                StringTable.StringLookup.GetString(371488),
                StringTable.StringLookup.GetString(372016),
                StringTable.StringLookup.GetString(372038),
                StringTable.StringLookup.GetString(6986)
            };
        }
    }

    /// <summary>
    /// Holds a name split into Prefix, LocalName and Namespace, plus the rebuilt Key and
    /// ExpandedName; every field starts as an empty string and is rewritten by each Parse.
    /// </summary>
    internal sealed class QualifiedName
    {
        internal string Key = "";
        internal string ExpandedName = "";
        internal string Prefix = "";
        internal string LocalName = "";
        internal string Namespace = "";

        /// <summary>
        /// All three constructors parse at once; the shorter ones pass empty strings for the
        /// missing defaults.
        /// </summary>
        internal QualifiedName(string text)
        {
            Parse(text, "", "");
        }

        internal QualifiedName(string text, string defaultLocalName)
        {
            Parse(text, defaultLocalName, "");
        }

        internal QualifiedName(string text, string defaultLocalName, string defaultNamespace)
        {
            Parse(text, defaultLocalName, defaultNamespace);
        }

        public void Reset()
        {
            Namespace = "";
            LocalName = "";
            Prefix = "";
            ExpandedName = "";
            Key = "";
        }

        /// <summary>
        /// Call S the separator looked up at 19546 and T the one at 78286. The text is cut at its
        /// first S, with the right side becoming Namespace and the left side Prefix; Prefix is then
        /// cut at its first T into Prefix and LocalName. For text aTbSc that gives Prefix a,
        /// LocalName b, Namespace c, Key aTb and ExpandedName aTbSc.
        /// </summary>
        public void Parse(string text, string defaultLocalName, string defaultNamespace)
        {
            // Reset runs first so that a reused instance keeps nothing from an earlier parse.
            Reset();
            // A null text throws here.
            int position = text.IndexOf(StringTable.StringLookup.GetString(19546));
            if (position >= 0)
            {
                // Only the first S splits; any later S stays inside Namespace, and a T after the S
                // is never taken as a local-name separator.
                Namespace = StringUtil.SubstringFrom(text, position + 1);
                Prefix = StringUtil.SubstringRange(text, 0, position);
            }
            else
            {
                // Without an S the default namespace applies, and the whole text goes on to the
                // second split.
                Namespace = defaultNamespace;
                Prefix = text;
            }

            position = Prefix.IndexOf(StringTable.StringLookup.GetString(78286));
            if (position >= 0)
            {
                LocalName = StringUtil.SubstringFrom(Prefix, position + 1);
                Prefix = StringUtil.SubstringRange(Prefix, 0, position);
            }
            else
            {
                // Without a T the default local name fills in, so text a with default local name d
                // gives Key aTd, not a.
                LocalName = defaultLocalName;
            }

            // Key leaves out empty parts and their separator: it is only LocalName when Prefix is
            // empty, only Prefix when LocalName is empty, and empty when both are.
            if (Prefix.Length == 0)
            {
                Key = LocalName;
            }
            else if (LocalName.Length == 0)
            {
                Key = Prefix;
            }
            else
            {
                Key = Prefix + StringTable.StringLookup.GetString(78286) + LocalName;
            }

            // ExpandedName adds S and Namespace only when Namespace is non-empty.
            if (Namespace.Length == 0)
            {
                ExpandedName = Key;
            }
            else
            {
                ExpandedName = Key + StringTable.StringLookup.GetString(19546) + Namespace;
            }
        }

        /// <summary>
        /// Only Key is compared, without case, so names that differ only in namespace are equal; a
        /// plain string is compared against Key too, and any other type or null gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is QualifiedName)
            {
                return StringUtil.EqualsIgnoreCase(Key, ((QualifiedName)obj).Key);
            }
            if (obj is string)
            {
                return StringUtil.EqualsIgnoreCase(Key, (string)obj);
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The hash follows Equals: Key only, compared as string.Compare does without case.
            return System.StringComparer.CurrentCultureIgnoreCase.GetHashCode(Key);
        }
    }
}
