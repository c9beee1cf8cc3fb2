/*
 * Splits a text into entries separated by ',' or ';', where an entry is either a plain value or a
 * key followed by a value in angle brackets, and keeps them in an ExtendedArrayList as ScopedKey
 * items tagged with a rank. LoadRows replaces every item of one rank with freshly parsed entries,
 * and JoinColumnValues turns the items of one rank back into a single string. Parsing is a small
 * state machine in Advance; each true return exposes one entry through Key and Value.
 */
using System;
using System.Linq;

namespace FileTransfer
{
    sealed class SegmentReader
    {
        /// <summary>
        /// 0 between entries, 1 reading a key or plain value, 2 reading the bracketed value that
        /// follows a key; set back to 0 whenever an entry ends at a separator.
        /// </summary>
        int state;
        int position;
        int length;
        char[] chars;
        string value;
        string key;
        public static void LoadRows(ExtendedArrayList list, string text, int rank)
        {
            int index;
            // Walks backwards so removing an item doesn't shift any index still to be visited.
            for (index = list.GetCount() - 1; index >= 0; index--)
            {
                if (((ScopedKey)list.ReadAt(index)).GetRank() == rank)
                {
                    list.RemoveAtIndex(index);
                }
            }
            SegmentReader reader = new SegmentReader(text);
            while (reader.Advance())
            {
                // Plain values come through with an empty key.
                list.Add(new ScopedKey(reader.Key(), reader.Value(), StringUtil.EmptyText, rank));
            }
        }
        public static string JoinColumnValues(ExtendedArrayList list, int rank)
        {
            TextBuffer buffer = new TextBuffer();
            for (int index = 0; index < list.GetCount(); index++)
            {
                ScopedKey item = (ScopedKey)list.GetAt(index);
                if (item.GetRank() == rank)
                {
                    // The string table entry goes between items only, never before the first.
                    if (buffer.GetLength() != 0)
                    {
                        buffer.Append(StringTable.StringLookup.GetString(10418));
                    }
                    buffer.Append(item.FormatQualified());
                }
            }
            string result = buffer.ToText();
            return result;
        }
        internal SegmentReader(string text)
        {
            state = 0;
            position = 0;
            length = 0;
            chars = null;
            value = StringUtil.EmptyText;
            key = StringUtil.EmptyText;
            // A null text throws here at ToCharArray.
            chars = text.ToCharArray();
            length = chars.Length;
        }
        public bool Advance()
        {
            bool result;
            // Returns false once all characters are consumed; trailing separators or whitespace
            // also end in false below, because start and end then never move apart.
            if (position == length)
            {
                result = false;
            }
            else
            {
                // Key and value are cleared for each entry, so a plain value reports an empty key.
                value = (key = StringUtil.EmptyText);
                int start;
                int end;
                start = position;
                end = position;
                bool inQuotes = false;
                while (position < length)
                {
                    char ch = chars[position++];
                    // Whitespace is skipped without moving end, so it is trimmed from both ends of
                    // a key or value while spaces inside are kept.
                    if (char.IsWhiteSpace(ch))
                    {
                        continue;
                    }
                    if (state == 0)
                    {
                        // Leading separators are skipped, so empty entries such as ',,' yield
                        // nothing.
                        if (ch == ',' || ch == ';')
                        {
                            continue;
                        }
                        start = position - 1;
                        state = 1;
                    }
                    if (state == 1)
                    {
                        // '<' starts the value only after at least one key character and outside
                        // quotes; a leading '<' stays part of a plain value.
                        if (ch == '<' && end > start && !inQuotes)
                        {
                            // Only one surrounding quote is removed at each end of the key.
                            if (chars[start] == '"')
                            {
                                start++;
                            }
                            if (chars[end - 1] == '"')
                            {
                                end--;
                            }
                            // For 'name <v1>; v2' the key becomes 'name', start moves onto the
                            // '<', and the ';' then yields value 'v1'; the next call returns key
                            // '' and value 'v2'.
                            key = new string(chars, start, end - start);
                            start = position - 1;
                            state = 2;
                        }
                        else
                        {
                            if (ch == '"')
                            {
                                inQuotes = !inQuotes;
                            }
                            // A ';' ends the entry even inside quotes, while a ',' does so only
                            // outside them.
                            if ((inQuotes || ch != ',') && ch != ';')
                            {
                                if (ch == '\\' && inQuotes)
                                {
                                    // Inside quotes a backslash skips the next character, so an
                                    // escaped quote does not toggle inQuotes.
                                    position++;
                                }
                            }
                            else
                            {
                                // Strips one angle bracket at each end, so a lone '<v>' entry
                                // becomes value 'v' with no key.
                                if (chars[start] == '<')
                                {
                                    start++;
                                }
                                if (chars[end - 1] == '>')
                                {
                                    end--;
                                }
                                value = new string(chars, start, end - start);
                                state = 0;
                                return true;
                            }
                        }
                        end = position;
                    }
                    else if (state == 2)
                    {
                        // Quotes are not tracked in state 2, so any separator ends the value.
                        if (ch == ',' || ch == ';')
                        {
                            if (chars[start] == '<')
                            {
                                start++;
                            }
                            if (chars[end - 1] == '>')
                            {
                                end--;
                            }
                            value = new string(chars, start, end - start);
                            state = 0;
                            return true;
                        }
                        end = position;
                    }
                }
                // Text that ends without a separator still yields its last entry; state is not
                // reset here, but position equals length, so the next call returns false.
                if (start != end)
                {
                    if (chars[start] == '<')
                    {
                        start++;
                    }
                    if (chars[end - 1] == '>')
                    {
                        end--;
                    }
                    value = new string(chars, start, end - start);
                }
                result = start != end;
            }
            return result;
        }
        public string Value()
        {
            string result = value;
            return result;
        }
        public string Key()
        {
            string result = key;
            return result;
        }
    }
}
