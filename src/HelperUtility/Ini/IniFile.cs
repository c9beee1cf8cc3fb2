using System;
using System.Collections.Generic;
using System.IO;

namespace Ini
{
    /// <summary>
    /// Reads and writes an INI settings file, in managed code so that it also runs where the
    /// Windows profile functions are missing. As with those functions, every call reads the file
    /// anew and a write saves it at once; section and key names match whatever their case; a
    /// missing file, section or key reads as an empty string.
    /// </summary>
    public class IniFile
    {
        private readonly string path;

        public IniFile(string INIPath)
        {
            path = INIPath;
        }

        public string IniReadValue(string Section, string Key)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, Section, Key);
            if (index < 0)
                return "";
            string line = lines[index];
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        public bool KeyExists(string Section, string Key)
        {
            return FindKey(ReadLines(), Section, Key) >= 0;
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> lines = ReadLines();
            string entry = Key + "=" + Value;
            int index = FindKey(lines, Section, Key);
            if (index >= 0)
            {
                lines[index] = entry;
            }
            else
            {
                int start = FindSection(lines, Section);
                if (start < 0)
                {
                    lines.Add("[" + Section + "]");
                    lines.Add(entry);
                }
                else
                {
                    // After the section's last entry, before the blank lines that end it.
                    int end = start + 1;
                    while (end < lines.Count && !IsSection(lines[end]))
                        end++;
                    while (end > start + 1 && lines[end - 1].Trim().Length == 0)
                        end--;
                    lines.Insert(end, entry);
                }
            }
            File.WriteAllLines(path, lines.ToArray());
        }

        private List<string> ReadLines()
        {
            return File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
        }

        private static bool IsSection(string line)
        {
            string trimmed = line.Trim();
            return trimmed.StartsWith("[") && trimmed.EndsWith("]");
        }

        private static int FindSection(List<string> lines, string Section)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                string trimmed = lines[i].Trim();
                if (IsSection(trimmed) && string.Equals(trimmed.Substring(1, trimmed.Length - 2).Trim(), Section, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        private static int FindKey(List<string> lines, string Section, string Key)
        {
            int start = FindSection(lines, Section);
            if (start < 0)
                return -1;
            for (int i = start + 1; i < lines.Count && !IsSection(lines[i]); i++)
            {
                string line = lines[i].TrimStart();
                int equals = line.IndexOf('=');
                if (equals > 0 && !line.StartsWith(";") && string.Equals(line.Substring(0, equals).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
