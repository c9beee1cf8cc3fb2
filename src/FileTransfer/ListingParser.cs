/*
 * Turns a block of text into an ordered list of fact names, then reads a second block whose values
 * are paired with those names by position. The constructor splits the names through ParseLines, so
 * ParseFacts always has them. Values for three looked-up labels fill the timestamp, features and
 * size; other names are skipped.
 */
using System;

namespace FileTransfer
{
	// Parses listing lines and the facts given for an entry.
	internal sealed class ListingParser
	{
		// The lines of the parsed text.
		private string[] lines	= null;
		private string	source	= null;
		// Facts.
		private bool	valid;
		private long	size;
		private string	features;
		private string	timestamp;
		
		// Constructor.
		internal ListingParser(string text)
		{
			lines		= null;
			source		= null;
			this.valid		= false;
			this.size		= 0L;
			this.features	= "";
			this.timestamp	= "";
			
			ParseLines(text);
		}
		
		public string GetSource()
		{
			return this.source;
		}

	
		public void ParseLines(string text) // Splits the text into trimmed lines.
		{ 	
			ExtendedArrayList	list_buffer	= new ExtendedArrayList();
			
			TokenReader	line_tokenizer	= new TokenReader(text, StringTable.StringLookup.GetString(319966));
			while(line_tokenizer.HasNext())
			{
				// Trim string.
				string	extracted_token	= line_tokenizer.NextToken();
				// Trimming lets padded names still match the case-insensitive checks in
				// ParseFacts.
				extracted_token		= extracted_token.Trim();
				
				list_buffer.Add(extracted_token);
			}
			
			this.lines	= (string[])list_buffer.ToArray(typeof(string));
			this.source		= text;
		}

		
		public bool IsValid()
		{
			return this.valid;
		}
		
		public long GetSize()
		{
			return this.size;
		}

		public string GetFeatures()
		{
			return this.features;
		}

		public string GetTimestamp()
		{
			return this.timestamp;
		}

		public void ParseFacts(string text)
		{
			TokenReader line_tokenizer = new TokenReader(text, StringTable.StringLookup.GetString(319966));
			
			// Match each value with the line of the same position.
			for(int i = 0; i < this.lines.Length && line_tokenizer.HasNext(); i++)
			{
				// The loop stops at the shorter of the two lists: with three names and two values,
				// the third name gets nothing.
				string	extracted_token	= line_tokenizer.NextToken();

				string	current_fact	= this.lines[i];
				if(StringUtil.EqualsIgnoreCase(current_fact, StringTable.StringLookup.GetString(210434)))
				{
					this.timestamp = extracted_token;
				}
				else if(StringUtil.EqualsIgnoreCase(current_fact, StringTable.StringLookup.GetString(319974)))
				{
					// Features accumulate across calls; the joining string goes only between
					// entries, never before the first.
					if(this.features.Length > 0)
					{
						this.features = this.features + StringTable.StringLookup.GetString(6374);
					}
					this.features = this.features + extracted_token;
				}
				else if(StringUtil.EqualsIgnoreCase(current_fact, StringTable.StringLookup.GetString(319994)))
				{
					// long.Parse throws if the value is not a plain number.
					this.size = long.Parse(extracted_token);
				}
			}
		}
	}
}
