using System;

namespace FileTransfer
{
	// Name and value parameters parsed from a header.
	internal sealed class Cookie
	{
		#region Private Members

		private string	name	= "";	// Parameter name.
		private string	value	= "";	// Parameter value.

		#endregion
		
		#region Protected and Private methods

		/// <summary>
		/// Returns the characters from o up to w, optionally trimming whitespace and then one quote
		/// at each end; an empty result is returned when nothing is left.
		/// </summary>
		private static string Extract(char[] chars, int start, int end, bool trim, bool unquote)
		{
			// Check if trimming must take place.
			if(trim)
			{
				for(;start < chars.Length && char.IsWhiteSpace(chars[start]); start++)
				{
				}
				for(;end > start && char.IsWhiteSpace(chars[end-1]);			end--)
				{
				}
			}
			// Check if quote removal must take place.
			if(unquote)
			{
				// Only one quote is removed at each end, and only after trimming.
				if(start < end && chars[start]		== '"') start++;
				if(start < end && chars[end-1]	== '"') end--;
			}
			return new string(chars, start, end-start);
		}
		
		#endregion

		#region Public methods

		// Parses parameters separated by semicolons.
		public static ExtendedArrayList ParseCookies(string text)
		{  
			return Tokenize(text, ';');
		}
		
		// Parses parameters separated by the given character.
		public static ExtendedArrayList Tokenize(string text, char separator)
		{
			ExtendedArrayList results	= new ExtendedArrayList();
			int parseState	= 0;
			int codePos		= 0;
			int cookiesStart	= 0;
			string name	= "";
			string value	= "";
			bool quoteState	= false;
			// Using arrays since stupid C# does not allow pointer arithmentic on strings.
			char[] arr		= new char[0];
			if(text != null && text.Length > 0) arr = text.ToCharArray();
			for(codePos = cookiesStart = 0; codePos < arr.Length; codePos++)
			{
				char	temp_char	= arr[codePos];
				
				switch(parseState)
				{
					// Looking for a name.
					case 0: {
						// Text before a name with no equals sign is dropped.
						if(temp_char == ';')
						{ // Skip 
							cookiesStart	= codePos+1;
						}
						else if(temp_char == '=')
						{ // Finish name.
							name	= Cookie.Extract(arr, cookiesStart, codePos, true, false);
							cookiesStart	= codePos+1;
							
							// Move on, look for value.
							parseState		= 1;
						}
						break;
					}
					
					// Looking for a value.
					case 1: {
						// A separator inside quotes does not end the value.
						if(temp_char == '"') // Toggle quoted string state.
						    quoteState = !quoteState;
						
						else if(temp_char == separator && !quoteState)
						{
							value	= Cookie.Extract(arr, cookiesStart, codePos, true, true);
							results.Append(new Cookie(name, value));
							
							// Mark next position for parsing start, get in name state.
							cookiesStart	= codePos+1;
							parseState		= 0;
						}
						break;
					}
				}
			}
			
			// If last state was value state: terminate string and construct the object.
			if(parseState == 1)
			{
				value	= Cookie.Extract(arr, cookiesStart, codePos, true, true);
				results.Append(new Cookie(name, value));
			}
			
			// Join continued parameters and decode their values.
			for(int i = 0; i < results.GetCount(); i++)
			{
				Cookie	theCookie	= (Cookie)results.GetAt(i);
				// Names with this suffix mark encoded values that may be split over numbered
				// parts.
				if(theCookie.GetName().EndsWith(StringTable.StringLookup.GetString(320014)))
				{
					// Vars.
					name	= theCookie.GetName();
					// Removes the three-character suffix from the name.
					name	= StringUtil.SubstringRange(name, 0, name.Length-3);
					value	= theCookie.GetValue();
					int	nextIndex	= 1;
					
					for(int k = 0; k < results.GetCount(); k++)
					{
						Cookie	tCookie	= (Cookie)results.GetAt(k);
						if(tCookie.NameEquals(name + StringTable.StringLookup.GetString(8606) + nextIndex + StringTable.StringLookup.GetString(8606)))
						{
							// Parts are appended in numeric order; each pass looks for the next
							// number, so missing numbers stop the join.
							value	= value + tCookie.GetValue();
							
							// Remove element.
							results.RemoveAt(k);
							
							// Adjust the current index if an earlier element was removed.
							if(k < i) i--;
							// The list shrinks after RemoveAt, so the index is stepped back to
							// check the shifted element.
							k--;
							nextIndex++;
						}
						// <- if
					}
					// <- for (k)
					
					// Split charset, language and encoded text.
					int	first	= value.IndexOf('\'', 0);
					int	second	= value.IndexOf('\'', first+1);
					string	charset	= StringUtil.SubstringRange(value, 0, first);
					string	language	= StringUtil.SubstringRange(value, first+1, second);
					byte[]	encodedData	= StringUtil.EncodePlatform(StringUtil.SubstringFrom(value, second+1));
					
					// Decode the damn thing.
					GrowableByteBuffer	decoded	= new GrowableByteBuffer();
					decoded.SetEncoding(charset);
					for(int k = 0; k < encodedData.Length; k++)
					{
						byte	theByte	= encodedData[k];
						// A percent sign introduces two hex digits that form one byte.
						if(theByte == (byte)'%')
						{
							theByte	= AldeRexnsferStream.HexByteAt(encodedData, k+1);
							k	+= 2;
						}
						decoded.AppendInt32(theByte);
					}
					
					// Modify the cookie.
					theCookie.SetName(name);
					theCookie.SetValue(decoded.DecodeWithEncoding());
				} // <- if
			} // <- for
			
			return results;
		}
		
		
		// Checks for a name in a list.
		public static bool ContainsName(ExtendedArrayList list, string name)
		{
			for(int index = 0; index < list.GetCount(); index++)
			{
				Cookie	theCookie	= (Cookie)list.GetAt(index);
				
				if(theCookie.NameEquals(name))
					return true;
			}
			return false;
		}
		
		// Gets a value for a given name from a list.
		public static string FindValue(ExtendedArrayList list, string name)
		{
			for(int index = 0; index < list.GetCount(); index++)
			{
				Cookie	theCookie	= (Cookie)list.GetAt(index);
				if(theCookie.NameEquals(name))
					return theCookie.GetValue();
			}
			return "";
		}
		
		// Constructor.
		public Cookie (string name, string value)
		{
			this.name	= name;
			this.value	= value;
		}
		
		// Sets a new value for 'name'.
		public void SetName(string value)
		{
			this.name	= value;
		}

		public string GetName()
		{
			return this.name;
		}

		public void SetValue(string value)
		{
			this.value	= value;
		}

		public string GetValue()
		{
			return this.value;
		}

		public bool NameEquals(string otherName)
		{
			return StringUtil.EqualsIgnoreCase(otherName, this.name);
		}
		
		// Convert to a header text.
		public override string ToString()
		{
			return name + StringTable.StringLookup.GetString(296864) + value + StringTable.StringLookup.GetString(19306);
		}
		#endregion
	}
}
