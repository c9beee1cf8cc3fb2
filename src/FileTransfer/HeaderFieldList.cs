/*
 * Parses CRLF-separated "Name: value" text into NameValue entries held in an ExtendedArrayList. A
 * line that starts with a space or tab continues the line before it. Static helpers search such a
 * list by name, write it back out as text, and unfold continuation lines. Other helpers split a
 * string at its first colon or "//". An instance parses when built from a string; a parameterless
 * instance stays empty until SetText and then ParseText are called.
 */
using System;
using System.Linq;
using FileTransfer;

namespace FileTransfer
{
    #region HeaderFieldList

    internal sealed class HeaderFieldList
    {
        private String text;
        private ExtendedArrayList headers;

        /// <summary>
        /// Holds no entries until SetText and ParseText are called.
        /// </summary>
        internal HeaderFieldList()
        {
            this.text = "";
            this.headers = new ExtendedArrayList();
        }

        internal HeaderFieldList(String u1)
        {
            this.text = "";
            this.headers = new ExtendedArrayList();
            this.SetText(u1);
            ParseText();
        }

        public void SetText(String U1)
        {
            this.text = U1;
        }
        public int GetCount()
        {
            return this.headers.GetCount();
        }
       
        public String GetName(int U1)
        {
            return ((NameValue)(this.headers.GetAt(U1))).GetName();
        }

        public   String GetValue(int U1)
        {
            return ((NameValue)(this.headers.GetAt(U1))).GetValue();
        }

       
        public void ParseText()
        {
            ParseHeaders(this.headers, this.text);
        }
        internal static String ExtractScheme(String u1)
        {
            if (!((u1 != null) && (u1.Length != 0)) || IsWhitespace(u1[0]))
            {
                return "";
            }
            int index = u1.IndexOf(':');
            if (index == -1)
            {
                index = u1.Length;
            }
            return StringUtil.SubstringRange(u1, 0, index);
        }

        internal static String ExtractAuthority(String u1)
        {
            if (!((u1 != null) && (u1.Length != 0)) || IsWhitespace(u1[0]))
            {
                return StringUtil.SubstringFrom(u1, 0);
            }
            int index = u1.IndexOf("//");
            if (index != -1)
            {
                return StringUtil.SubstringFrom(u1, index + 2);
            }
            index = u1.IndexOf(':');
            if (index != -1)
            {
                return StringUtil.SubstringFrom(u1, index + 1);
            }
            else
            {
                return "";
            }            
        }
       
        /// <summary>
        /// Only space and tab count; CR, LF and other whitespace do not.
        /// </summary>
        private static bool IsWhitespace(char a)
        {
            if (a != ' ')
            {
                return (a == '\t');
            }
            return true;
        }
        /// <summary>
        /// The list is cleared first, so any earlier entries are lost even when the text is empty.
        /// </summary>
        public static void ParseHeaders(ExtendedArrayList list, String text)
        {
            int length;
            String str2;
            list.Clear();
            if ((text == null) || (text.Length == 0))
            {
                return;
            }
            int i = 0;
            while (i < text.Length)
            {
                String str3 = "";
                while (i < text.Length)
                {
                    length = text.IndexOf("\r\n", i);
                    if (length == -1)
                    {
                        // No CRLF is left, so the rest of the text ends this logical line and also
                        // the outer loop.
                        int num2 = i;
                        i = text.Length;
                        str3 = str3 + StringUtil.SubstringFrom(text, num2);
                        break;
                    }
                    str3 = str3 + StringUtil.SubstringRange(text, i, length);
                    i = length + 2;
                    // Stops at a CRLF that ends the text or is followed by a non-blank character.
                    // For "A: 1\r\n 2\r\nB: 3" the first pass yields "A: 1", then
                    // IEngineAccess.CrLf, then " 2".
                    if ((i == text.Length) || !IsWhitespace(text[i]))
                    {
                        break;
                    }
                    str3 = str3 + IEngineAccess.CrLf;
                }
                // Blank logical lines, such as one made by a double CRLF, add no entry.
                if (str3.Length == 0)
                {
                    continue;
                }
                // A logical line with no colon is dropped.
                int index = str3.IndexOf(':');
                if (index >= 0)
                {
                    String sValue = str3.Substring(0, index).Trim();
                    // Skips the spaces and tabs after the colon. The Trim on the next line also
                    // removes trailing whitespace and the CrLf inserted by folding.
                    for (index++; index < str3.Length; index++)
                    {
                        char ch = str3[index];
                        if ((ch != '\t') && (ch != ' '))
                        {
                            break;
                        }
                    }
                    str2 = StringUtil.SubstringFrom(str3, index).Trim();
                    // A line that begins with ':' has an empty name, so its value is appended to
                    // the last entry parsed rather than added as a new one.
                    if (sValue.Length == 0)
                    {
                        ((NameValue)(list.PeekLast())).AppendValue(str2);
                    }
                    else
                    {
                        list.Append(new NameValue(sValue, str2));
                    }
                }
            }
        }
        /// <summary>
        /// Each entry ends with CRLF. An entry with an empty name is written without the "Name: "
        /// prefix, and every value is preceded by the StringTable entry.
        /// </summary>
        public static String ToHeaderString(ExtendedArrayList u1)
        {
            String str = "";
            for (int i = 0; i < u1.GetCount(); i++)
            {
                NameValue item = (NameValue)u1.GetAt(i);
                if (item.GetName().Length > 0)
                {
                    str = str + item.GetName() + ": ";
                }
                str = str + StringTable.StringLookup.GetString(6374) + item.GetValue() + "\r\n";
            }
            return str;
        }
        /// <summary>
        /// Matching uses NameValue.NameEquals and stops at the first hit.
        /// </summary>
        public static bool ContainsName(ExtendedArrayList list, String name)
        {
            for (int i = 0; i < list.GetCount(); i++)
            {
                NameValue item = (NameValue)list.GetAt(i);
                if (item.NameEquals(name))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the first entry whose name matches, or null when the list is null or nothing
        /// matches.
        /// </summary>
        public static NameValue FindByName(ExtendedArrayList list, String name)
        {
            if (list == null)
            {
                return null;
            }
            for (int i = 0; i < list.GetCount(); i++)
            {
                NameValue item = (NameValue)list.GetAt(i);
                if (item.NameEquals(name))
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// Removes each CRLF that is followed by a space or tab, keeping the blank. "A: 1\r\n
        /// 2\r\nB" becomes "A: 1 2\r\nB". A CRLF at the very end is dropped.
        /// </summary>
        public static String UnfoldLines(String u1)
        {
            String str = "";
            int index = 0;
            int num2;
            while (index < u1.Length)
            {
                num2 = u1.IndexOf("\r\n", index);
                if (num2 < 0)
                {
                    str = str + StringUtil.SubstringFrom(u1, index);
                    index = u1.Length;
                }
                else
                {
                    str = str + StringUtil.SubstringRange(u1, index, num2);
                    index = num2 + 2;
                    if ((index < u1.Length) && !IsWhitespace(u1[index]))
                    {
                        str = str + "\r\n";
                    }
                }
            }
            return str;
        }
    }
    #endregion
}
