/*
 * Holds one entry of name, kind, optional prefix and detail, as ProfileReader builds it and
 * ProfileWriter writes it. Record-to-record equality uses Kind and Name, matching GetHashCode,
 * while string equality goes through Matches.
 */
using System;
using Microsoft.VisualBasic;

namespace FileTransfer
{
	internal sealed class EntryRecord:ConfigBase
	{
		internal String
			Name,
			Kind,
			Prefix,
			Detail;

		/// <summary> Constructors; accepts/sets all.
		/// 
		/// </summary>
		public EntryRecord(String name, String kind, String prefix, String detail)
		{
			this.Name = name;
			this.Kind = kind;
			this.Prefix = prefix;
			this.Detail = detail;
		}

		public EntryRecord()
		{
			Name = "";
			Kind = "";
			Prefix = "";
			Detail = "";
		}

		public String GetName()
		{
			return Name;
		}

		public String GetKind()
		{
			return Kind;
		}

		public String GetPrefix()
		{
			return Prefix;
		}

		public String GetDetail()
		{
			return Detail;
		}

		public bool Matches(String value)
		{
			// A string whose lookup separator sits past position 0 must equal Prefix, separator
			// and Name joined. Any other string is compared with Name alone, so a separator at
			// index 0 counts as no separator.
			if(value.IndexOf(StringTable.StringLookup.GetString(1324)) > 0)
				return value.Equals(Prefix + StringTable.StringLookup.GetString(1324) + this.Name);
			else
				return value.Equals(this.Name);
		}

		public override bool Equals(Object other)
		{
			if(other is String)
			{
				return Matches((String) other);
			}
			else if(other is EntryRecord)
			{
				return (Kind.Equals(((EntryRecord) (other)).Kind)) && (this.Name.Equals(((EntryRecord) (other)).Name));
			}
			else return base.Equals(other);
		}

		/// <summary>
		/// Hashes Kind and Name, so records that are equal by Kind and Name hash
		/// alike.
		/// </summary>
		public override int GetHashCode()
		{
			return ((Kind == null ? 0 : Kind.GetHashCode()) * 31) ^ (Name == null ? 0 : Name.GetHashCode());
		}

		public override String ToString()
		{
			TextBuffer 
				text = new TextBuffer();
			if(Prefix.Length > 0)
				text.Append(Prefix + StringTable.StringLookup.GetString(1324));
			char 
				quote = Detail.IndexOf(StringTable.StringLookup.GetString(19306)) <= 0 ? '"' : '\'';
			text.Append(Name + StringTable.StringLookup.GetString(19356) + quote + Detail + quote);
			return text.ToText();
		}

		public override Object Clone()
		{
			return MemberwiseClone();
		}
	}
}
