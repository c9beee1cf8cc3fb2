/*
 * Turns markup sections and option text into simple records. SessionRecord, SchemaEntityRecord and
 * LineGroup each fill their fields from the MarkupScanner once, in the constructor that takes it.
 * The parameterless constructors leave every field at its default. OptionSpec parses one option
 * string into a name, a value and an optional index, and converts the value on demand. Conversions
 * that fail throw ProtocolException with code 202, naming the option and its raw value.
 */
using System;
using System.Linq;

namespace FileTransfer
{
	internal class SessionRecord : SectionBase
  {
    /// <summary>
    /// Only firstValue, name and sixthValue are filled from the scanner; the other fields change
    /// only through their setters.
    /// </summary>
    private string firstValue;
    private string name;
    private string source;
    private string label;
    private int firstCount;
    private string fifthValue;
    private int secondCount;
    private string sixthValue;
    private string seventhValue;
    private string eighthValue;
    private int thirdCount;
    private string ninthValue;
    public SessionRecord()
    {
      firstValue = IEngineAccess.Empty;
      name = IEngineAccess.Empty;
      source = IEngineAccess.Empty;
      label = IEngineAccess.Empty;
      firstCount = 0;
      fifthValue = IEngineAccess.Empty;
      secondCount = 0;
      sixthValue = IEngineAccess.Empty;
      seventhValue = IEngineAccess.Empty;
      eighthValue = IEngineAccess.Empty;
      thirdCount = 0;
      ninthValue = IEngineAccess.Empty;
    }
    public string GetName()
    {
      return name;
    }
    public string GetSource()
    {
      return source;
    }
    public void SetLabel(string value)
    {
      source = value;
    }
    public string GetLabel()
    {
      return label;
    }
    public void SetDescription(string value)
    {
      label = value;
    }
    public int GetDescription()
    {
      return firstCount;
    }
    public void SetFirstCount(int value)
    {
      firstCount = value;
    }
    public string GetFifthValue()
    {
      return fifthValue;
    }
    public void SetFifthValue(string value)
    {
      fifthValue = value;
    }
    public int GetSecondCount()
    {
      return secondCount;
    }
    public void SetSecondCount(int value)
    {
      secondCount = value;
    }
    /// <summary>
    /// Returns firstValue after passing it through the base class's StripNamePrefix, whereas
    /// GetFirstValue returns it unchanged.
    /// </summary>
    public string ReadFirstValue()
    {
      return this.StripNamePrefix(firstValue);
    }
    public string GetSixthValue()
    {
      return sixthValue;
    }
    public string GetSeventhValue()
    {
      return seventhValue;
    }
    public void SetSeventhValue(string value)
    {
      seventhValue = value;
    }
    public string GetEighthValue()
    {
      return eighthValue;
    }
    public void SetEighthValue(string value)
    {
      eighthValue = value;
    }
    public int GetThirdCount()
    {
      return thirdCount;
    }
    public void SetThirdCount(int value)
    {
      thirdCount = value;
    }
    public string GetNinthValue()
    {
      return ninthValue;
    }
    public void SetNinthValue(string value)
    {
      ninthValue = value;
    }
    /// <summary>
    /// Resets every field to its default first, then overwrites three of them with the scanner's
    /// values for their lookup keys.
    /// </summary>
    public SessionRecord(string tag, MarkupScanner scanner) : base(tag, scanner)
    {
      firstValue = IEngineAccess.Empty;
      name = IEngineAccess.Empty;
      source = IEngineAccess.Empty;
      label = IEngineAccess.Empty;
      firstCount = 0;
      fifthValue = IEngineAccess.Empty;
      secondCount = 0;
      sixthValue = IEngineAccess.Empty;
      seventhValue = IEngineAccess.Empty;
      eighthValue = IEngineAccess.Empty;
      thirdCount = 0;
      ninthValue = IEngineAccess.Empty;
      firstValue = scanner.FindItemValue(StringTable.StringLookup.Get(334924));
      name = scanner.FindItemValue(StringTable.StringLookup.Get(334952));
      sixthValue = scanner.FindItemValue(StringTable.StringLookup.Get(334972));
    }
    public string GetFirstValue()
    {
      return firstValue;
    }
    /// <summary>
    /// Makes a shallow field-by-field copy, including fields inherited from the base class.
    /// </summary>
    public override object Clone()
    {
      return MemberwiseClone();
    }
  }
	internal sealed class SchemaEntityRecord : SectionBase
  {
    private string name;
    public SchemaEntityRecord()
    {
      name = IEngineAccess.Empty;
    }
    /// <summary>
    /// Only one item is read, the one matching lookup key 332722.
    /// </summary>
    public SchemaEntityRecord(string tag, MarkupScanner scanner) : base(tag, scanner)
    {
      name = IEngineAccess.Empty;
      name = scanner.FindItemValue(StringTable.StringLookup.Get(332722));
    }
    public string GetName()
    {
      return name;
    }
    public override object Clone()
    {
      return MemberwiseClone();
    }
  }
	internal class LineGroup : SectionBase
  {
    /// <summary>
    /// Holds every scanner item, in scanner order, flattened into one string.
    /// </summary>
    private string attributes;
    /// <summary>
    /// Stays true when the section has no item matching lookup 335000.
    /// </summary>
    private bool isEnabled;
    private string label;
    public LineGroup()
    {
      attributes = IEngineAccess.Empty;
      isEnabled = true;
      label = IEngineAccess.Empty;
    }
    public string GetName()
    {
      return attributes;
    }
    public bool GetSource()
    {
      return isEnabled;
    }
    public string GetLabel()
    {
      return label;
    }
    /// <summary>
    /// Is true unless the label begins with the lookup-334988 prefix.
    /// </summary>
    public bool GetDescription()
    {
      return !label.StartsWith(StringTable.StringLookup.Get(334988));
    }
    public LineGroup(string tag, MarkupScanner scanner) : base(tag, scanner)
    {
      attributes = IEngineAccess.Empty;
      isEnabled = true;
      label = IEngineAccess.Empty;
      // Each item is written as name, marker, value and closing marker; a separator goes only
      // between items, so three items get two separators. Two item names are also picked out
      // case-insensitively, and if one repeats, its last occurrence wins.
      int count = scanner.GetItemCount();
      for (int index = 0; index < count; index++)
      {
        string itemName = scanner.GetItemName(index);
        string itemValue = scanner.GetItemValue(index);
        attributes = String.Concat(new string[]
        {
          attributes,
          itemName,
          StringTable.StringLookup.Get(296864),
          itemValue,
          StringTable.StringLookup.Get(19306)
        });
        if (index < count - 1)
        {
          attributes = String.Concat(attributes, StringTable.StringLookup.Get(6374));
        }
        if (StringUtil.EqualsIgnoreCase(itemName, StringTable.StringLookup.Get(61616)))
        {
          label = itemValue;
        }
        else if (StringUtil.EqualsIgnoreCase(itemName, StringTable.StringLookup.Get(335000)))
        {
          // Enabled only when the value equals the lookup-324856 text ignoring case; any other
          // value disables the group.
          isEnabled = StringUtil.EqualsIgnoreCase(itemValue, StringTable.StringLookup.Get(324856));
        }
      }
    }
    public override object Clone()
    {
      return MemberwiseClone();
    }
  }
	internal sealed class OptionSpec
  {
    /// <summary>
    /// After parsing, name no longer contains the bracketed index segment, which is stored in index
    /// instead.
    /// </summary>
    private string name;
    private string value;
    private bool isFlag;
    /// <summary>
    /// Stays -1 when the name carries no index segment.
    /// </summary>
    private int index;
    public OptionSpec(string text) : this(text, false)
    {
    }
    public OptionSpec(string text, bool unescape)
    {
      name = "";
      value = "";
      isFlag = false;
      index = -1;
      // Null or empty text leaves an empty, non-flag option with index -1.
      if (text == null || text.Length == 0)
      {
        return;
      }
      // Only the first separator splits the text, so any later separator characters remain in the
      // value.
      int separator = text.IndexOf(StringTable.StringLookup.Get(19356));
      if (separator == -1)
      {
        // Text without a separator is a bare flag whose value stays empty.
        isFlag = true;
        name = text.Trim();
      }
      else
      {
        name = StringUtil.SubstringRange(text, 0, separator).Trim();
        // A separator as the last character leaves the value empty.
        if (separator < text.Length - 1)
        {
          value = StringUtil.SubstringFrom(text, separator + 1).Trim();
        }
        // For a value with the lookup-19306 prefix, the first character is dropped, and a trailing
        // '"' is dropped too.
        if (value.StartsWith(StringTable.StringLookup.Get(19306)))
        {
          int end = value.Length;
          if (value[end - 1] == '"')
          {
            end = end - 1;
          }
          value = StringUtil.SubstringRange(value, 1, end);
          if (unescape)
          {
            TextBuffer buffer = new TextBuffer();
            for (int position = 0; position < value.Length; position++)
            {
              // A backslash followed by r, n or t becomes a carriage return, line feed or tab;
              // before any other character it just keeps that character, so a doubled backslash
              // yields one backslash. A backslash as the last character is kept.
              if (value[position] == '\\' && position + 1 < value.Length)
              {
                position = position + 1;
                if (value[position] == 'r')
                {
                  buffer.Append('\r');
                }
                else if (value[position] == 'n')
                {
                  buffer.Append('\n');
                }
                else if (value[position] == 't')
                {
                  buffer.Append('\t');
                }
                else
                {
                  buffer.Append(value[position]);
                }
              }
              else
              {
                buffer.Append(value[position]);
              }
            }
            value = buffer.ToText();
          }
        }
      }
      // The index is taken from between the opening and closing markers. With no closing marker,
      // it runs to the end of the name.
      int open = name.IndexOf(StringTable.StringLookup.Get(106062));
      if (open != -1)
      {
        // The search for the closing marker starts at the opening marker's position.
        int close = name.IndexOf(StringTable.StringLookup.Get(42262), open);
        if (close < 0)
        {
          close = name.Length;
        }
        if (close != open)
        {
          // Int32.Parse throws on non-numeric text here, and that exception is not caught.
          // Example: for a seven-character name with markers at 3 and 5, character 4 is parsed,
          // and the name keeps characters 0 to 2 and 6.
          index = Int32.Parse(StringUtil.SubstringRange(name, open + 1, close));
        }
        string head = StringUtil.SubstringRange(name, 0, open);
        string tail;
        if (close != name.Length)
        {
          tail = StringUtil.SubstringFrom(name, close + 1);
        }
        else
        {
          tail = "";
        }
        name = String.Concat(head, tail);
      }
    }
    public int GetIndex()
    {
      return index;
    }
    public bool IsFlag()
    {
      return isFlag;
    }
    public bool MatchesName(string other)
    {
      return StringUtil.EqualsIgnoreCase(name, other);
    }
    public string GetName()
    {
      return name;
    }
    public string GetValue()
    {
      return value;
    }
    /// <summary>
    /// Returns the same stored value as GetValue, with quotes already stripped and escapes resolved
    /// if requested.
    /// </summary>
    public string GetRawValue()
    {
      return value;
    }
    public bool IsTruthy()
    {
      // The value is lowercased and trimmed, then matched against three true words and three false
      // words. Anything else, including an empty value, throws.
      string text = value.ToLower().Trim();
      if (text.Equals(StringTable.StringLookup.Get(12690)) || text.Equals(StringTable.StringLookup.Get(335020)) || text.Equals(StringTable.StringLookup.Get(324856)))
      {
        return true;
      }
      if (text.Equals(StringTable.StringLookup.Get(2556)) || text.Equals(StringTable.StringLookup.Get(335030)) || text.Equals(StringTable.StringLookup.Get(128784)))
      {
        return false;
      }
      throw new ProtocolException(202, String.Concat(new string[]
      {
        StringTable.StringLookup.Get(335038),
        name,
        StringTable.StringLookup.Get(335100),
        value,
        StringTable.StringLookup.Get(42262)
      }));
    }
    public int ValueAsInt()
    {
      string text = value.ToLower().Trim();
      try
      {
        // When the lowercased text starts with the lookup-335112 prefix, the first two characters
        // are skipped and the rest is parsed as hexadecimal.
        if (text.StartsWith(StringTable.StringLookup.Get(335112)))
        {
          return (int) StringUtil.ParseHexInt(StringUtil.SubstringFrom(text, 2));
        }
        return Int32.Parse(text);
      }
      catch (System.Exception)
      {
        throw new ProtocolException(202, String.Concat(new string[]
        {
          StringTable.StringLookup.Get(335120),
          name,
          StringTable.StringLookup.Get(335100),
          value,
          StringTable.StringLookup.Get(42262)
        }));
      }
    }
    /// <summary>
    /// Works like ValueAsInt but parses into the 64-bit range, so values beyond Int32 succeed here.
    /// </summary>
    public long ValueAsLong()
    {
      string text = value.ToLower().Trim();
      try
      {
        if (text.StartsWith(StringTable.StringLookup.Get(335112)))
        {
          return StringUtil.ParseHexLong(StringUtil.SubstringFrom(text, 2));
        }
        return Int64.Parse(text);
      }
      catch (System.Exception)
      {
        throw new ProtocolException(202, String.Concat(new string[]
        {
          StringTable.StringLookup.Get(335182),
          name,
          StringTable.StringLookup.Get(335100),
          value,
          StringTable.StringLookup.Get(42262)
        }));
      }
    }
  }
}
