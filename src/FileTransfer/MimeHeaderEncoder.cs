using System;

namespace FileTransfer
{
	#region MimeHeaderEncoder

	/// <summary>
	/// Encodes and decodes header text in a character set.
	/// </summary>
	internal sealed partial class MimeHeaderEncoder: StringUtil
	{

		/// <summary>
		/// Holds the default character sets.
		/// </summary>
		private static ExtendedArrayList DefaultCharsets;

		/// <summary>
		/// Holds the encoding parameters.
		/// </summary>
		private ExtendedArrayList encoding;

		/// <summary>
		/// Holds the encoding mode to use.
		/// </summary>
		private Int32 codePage;

		/// <summary>
		/// Charset used to encode text.
		/// </summary>
		private String writtenEncoding;
		/// <summary>
		/// Charset used to decode text.
		/// </summary>
		private String readEncoding;

		/// <summary>
		/// Initializes the <see cref="MimeHeaderEncoder"/> class.
		/// </summary>
		static MimeHeaderEncoder ()
		{
			// Set the default charsets
			DefaultCharsets	= new ExtendedArrayList();

			DefaultCharsets.Append(StringUtil.EmptyText);
			DefaultCharsets.Append(StringUtil.WinCeCharset);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MimeHeaderEncoder"/> class.
		/// </summary>
		/// <param name="encodeUnicode">Whether to pick the mode from the system code page.</param>
		public MimeHeaderEncoder(Boolean encodeUnicode)
		{
			// Initialize
			this.encoding	= new ExtendedArrayList();

			// Set the code page type
			if(encodeUnicode == true)
			{
				// Set page type
				switch(StringUtil.DefaultEncoding().CodePage)
				{
					// Japan encoding
					case 932:

						// Code page 932 selects mode 1. Every other code page selects mode 0.
						SetEncodingMode(1);
						break;

					default:

						SetEncodingMode(0);
						break;
				}
			}
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="MimeHeaderEncoder"/> class.
		/// </summary>
		public MimeHeaderEncoder()
			: this(true)
		{
		}

		/// <summary>
		/// Sets an encoding mode.
		/// </summary>
		/// <param name="encodingPages">The encoding mode.</param>
		internal void SetEncodingMode(Int32 encodingPages)
		{
			// Make sure the type is set
			this.codePage	= (encodingPages >= 0 && encodingPages < 2) ? encodingPages : 0;
			// The parameter list is rebuilt on every call, so values from an earlier mode do not
			// remain.
			this.encoding	= new ExtendedArrayList();
			switch(this.codePage)
			{
				case 0:

					// Mode 0 clears both charsets, so encoding and decoding fall back to the
					// platform default.
					this.readEncoding = this.writtenEncoding = null;

					// Set builder
					this.encoding.Append(StringUtil.EmptyText);
					this.encoding.Append(StringUtil.WinCeCharset);
					break;

				case 1:

					this.writtenEncoding	= StringUtil.SecondaryKey;
					this.readEncoding		= StringUtil.DefaultTextCopy;

					// Set builder
					this.encoding.Append(StringUtil.EmptyText);
					this.encoding.Append(StringUtil.WinCeCharset);
					this.encoding.Append(StringUtil.SecondaryKey);
					break;
			}
		}

		/// <summary>
		/// Gets the encoding mode setting.
		/// </summary>
		/// <returns></returns>
		internal new Int32 DefaultEncoding()
		{
			// Return page setting
			return this.codePage;
		}
		
		/// <summary>
		/// Applies the current encoding mode again.
		/// </summary>
		internal void ResetEncodingMode()
		{
			// Set the code page
			SetEncodingMode(this.codePage);
		}

		/// <summary>
		/// Gets the current encoding configuration.
		/// </summary>
		/// <returns></returns>
		internal String GetCharsetWithLanguage()
		{
			// Initialize
			String encoding = (this.readEncoding != null ? this.readEncoding : TextConstants.Empty);
			// The written charset is appended only if it is non-empty and differs from the read
			// charset, so equal values appear once.
			Boolean isWritten = (this.writtenEncoding != null && this.writtenEncoding.Length > 0 &&
				!encoding.Equals(this.writtenEncoding));

			// Add to encoding
			if(isWritten)
			{
				// Add as needed
				if(encoding.Length > 0)
				{
					encoding += StringTable.StringLookup.GetString(19546);
				}

				// Write encoding
				encoding += this.writtenEncoding;
			}

			// Return value
			return encoding;
		}
	
		/// <summary>
		/// Sets the current encoding configuration.
		/// </summary>
		/// <param name="encodingParts">Encoding parts separated by a separator.</param>
		internal void ParseCharsetWithLanguage(String encodingParts)
		{
			// Initialize
			if(encodingParts == null)
			{
				encodingParts = TextConstants.Empty;
			}
			// Without the separator, both fields get the whole string.
			Int32 position = encodingParts.IndexOf(StringTable.StringLookup.GetString(19546));

			// Read parts
			this.readEncoding = (position >= 0) ? StringUtil.SubstringRange(encodingParts, 0, position) : encodingParts;
			this.writtenEncoding = (position >= 0) ? StringUtil.SubstringFrom(encodingParts, position + 1) : encodingParts;
		}

		/// <summary>
		/// Gets the encoding type.
		/// </summary>
		/// <returns>Returns the encoding type.</returns>
		internal String GetCharset()
		{
			// Return read
			String returnKey = (this.readEncoding != null) ? this.readEncoding : TextConstants.Empty;
			return returnKey;
		}
		
		/// <summary>
		/// Sets the encoding type.
		/// </summary>
		/// <param name="key">The encoding type.</param>
		internal void SetCharset(String key)
		{
			// Write key
			this.readEncoding = key;
		}
	
		/// <summary>
		/// Sets a written encoding.
		/// </summary>
		/// <param name="key">Key to write.</param>
		internal void SetWrittenEncoding(String key)
		{
			// Set key
			this.writtenEncoding = (key != null) ? key : TextConstants.Empty;
		}

		/// <summary>
		/// Gets a written encoding.
		/// </summary>
		/// <returns></returns>
		internal String GetWrittenEncoding()
		{
			// Return write
			String returnKey = (this.writtenEncoding != null) ? this.writtenEncoding : TextConstants.Empty;
			return returnKey;
		}

		/// <summary>
		/// Gets the charset marker for a character.
		/// </summary>
		/// <param name="glyph">Glyph character.</param>
		/// <returns></returns>
		private static String GetUnicodeFromChar(Char glyph)
		{
			// Return gathered character
			String returnChar = ((glyph & 0xff80) == 0) ? StringUtil.EmptyText : StringTable.StringLookup.GetString(212234);
			return returnChar;
		}

		/// <summary>
		/// Encodes header text.
		/// </summary>
		/// <param name="source">Source text.</param>
		/// <param name="wordMaximum">Maximum line size.</param>
		/// <returns>Returns the encoded text.</returns>
		internal String EncodeHeader(String source, Int32 wordMaximum)
		{
			// Return value
			String returnString = AddPhrase("", source, wordMaximum, StringUtil.EmptyText);
			return returnString;
		}

		/// <summary>
		/// Encodes header text after a prefix, using the written encoding.
		/// </summary>
		/// <param name="prefix">Text placed before the header.</param>
		/// <param name="source">Source text.</param>
		/// <param name="wordMaximum">Maximum line size.</param>
		/// <returns>Returns the encoded text.</returns>
		internal String EncodeHeaderWithFolding(String prefix, String source, Int32 wordMaximum)
		{
			// Return value
			String charset = (this.writtenEncoding != null) ? this.writtenEncoding : StringUtil.EmptyText;
			String returnString = AddPhrase(prefix, source, wordMaximum, charset);
			return returnString;
		}

		/// <summary>
		/// Builds the fold string.
		/// </summary>
		/// <param name="buffer">The byte buffer.</param>
		/// <param name="source">Source buffer.</param>
		/// <param name="index">Starting index.</param>
		/// <param name="wordEnd">Stopping index.</param>
		/// <returns>Returns new index.</returns>
		private static Int32 FoldBuffer(GrowableByteBuffer buffer, Byte[] source,
			Int32 index, Int32 wordEnd)
		{
			// Add all to buffer
			buffer.Append(source);
			index += source.Length;

			// See if it is needed
			if(index > wordEnd)
			{
				// Set position
				Int32 maxPosition = Math.Max(buffer.LastIndexOf(TextConstants.SpaceBytes), buffer.LastIndexOf(TextConstants.TabBytes));
				if(maxPosition < 0)
				{
					return index;
				}
				// Steps back from the last space or tab to check whether only blanks stand between
				// it and an earlier line break.
				Int32 currentPosition = maxPosition - 1;

				// Get text
				while(currentPosition > 0)
				{
					Byte glyph = buffer.ByteAt(currentPosition);

					// Check for glyph
					if(glyph != 13 && glyph != 10)
					{
						// Check for space
						if(glyph == 9 || glyph == 32)
						{
							// Set current position
							--currentPosition;
							continue;
						}

						// Break from loop
						break;
					}

					// Line already broken here
					return index;
				}

				// Gather fold
				Byte[] whitespace = buffer.SliceFrom(maxPosition);

				// Add fold and set index
				buffer.RemoveFrom(maxPosition).Append(TextConstants.CrLfBytes).Append(whitespace);
				// The column restarts at the length of the moved tail, which includes the leading
				// blank.
				index = whitespace.Length;
			}

			// Return index
			return index;
		}

		/// <summary>
		/// Folds the string.
		/// </summary>
		/// <param name="buffer">The byte buffer.</param>
		/// <param name="source">The source string.</param>
		/// <param name="charset">Charset of the text.</param>
		/// <param name="previousCharset">Charset of the text before.</param>
		/// <param name="wordMaximum">Maximum word size.</param>
		private static void FoldString(GrowableByteBuffer buffer, String source,
			String charset, String previousCharset, Int32 wordMaximum)
		{

			// Set position
			Int32 fold = buffer.LastIndexOf(TextConstants.CrLfBytes) + 2;
			// Otherwise the column starts just past the two-byte line break.
			if(fold == 1)
			{
				fold = 0;
			}
			Int32 position = buffer.Length() - fold;

			// Check for encoding
			Boolean isContinuous = !charset.Equals(StringUtil.EmptyText)
				&& !charset.Equals(StringUtil.WinCeCharset);

			// Not encoded
			if(!isContinuous)
			{
				// Fold string
				var chunks = new TextBuffer();

				// Check for space
				foreach(var glyph in source)
				{
					// Check for new line
					switch(glyph)
					{
						case ' ':
						case '\t':
						case '\r':
						case '\n':

							// Fold string
							position = FoldBuffer(buffer, StringUtil.EncodePlatform(chunks.ToText()), position, wordMaximum);
							// The blank itself starts the next chunk, so folding happens before a
							// blank and never after it.
							chunks = new TextBuffer(glyph + TextConstants.Empty);
							break;

						default:

							// Add to chunks
							chunks.Append(glyph);
							break;
					}
				}			

				// Fold left over
				FoldBuffer(buffer, StringUtil.EncodePlatform(chunks.ToText()), position, wordMaximum);				
				return;
			}

			// Encoded word buffer
			GrowableByteBuffer chunk = new GrowableByteBuffer();
			var encoder = new AldeRexnsferStream(null, new Object());

			// Initialize
			encoder.SetMode(1);
			encoder.SetEmitLineBreaks(false);
			Int32 index = 0;

			// Check for white
			if (previousCharset.Equals(StringUtil.EmptyText))
			{
				// Check rest
				Char glyph = source[index];

				// Compare
				switch (glyph)
				{
					case ' ':
					case '\t':

						// Write hand
						++index;
						position = FoldBuffer(buffer, new Byte[] { (Byte)glyph }, position, wordMaximum);
						break;
				}
			}
			else
			{
				// Add space
				chunk.SetBytes(TextConstants.SpaceBytes);
			}

			// Set content
			Byte[] front	= StringUtil.EncodePlatform(StringTable.StringLookup.GetString(335680) + charset + StringTable.StringLookup.GetString(335688));
			Byte[] back		= StringUtil.EncodePlatform(StringTable.StringLookup.GetString(335698));

			// Set bounds
			Int32 sizeBounds	= front.Length + back.Length;
			// Shrinks the limit from encoded characters to raw bytes, since base64 turns 3 bytes
			// into 4 characters; 4 more characters are also reserved for the fold. With a limit of
			// 76 and 14 bytes of delimiters, (76 - 4 - 14) * 3 / 4 = 43.
			wordMaximum			= ((wordMaximum - 4 - sizeBounds) * 3) / 4;

			// Write word
			while(index < (source.Length))
			{
				// Write a word chunk
				try
				{
					// Initialize
					Int32 wordSize	= wordMaximum - position;

					// When the current line has less than 16 bytes left, the room is measured from
					// the last blank. If that is still too small, a full line is assumed.
					if(wordSize < 16)
					{
						// Make word size maximum
						Int32 value = Math.Max(buffer.LastIndexOf(TextConstants.SpaceBytes), buffer.LastIndexOf(TextConstants.TabBytes));
						wordSize = wordMaximum - (buffer.Length() - value);
					}

					// Check word size
					if(wordSize < 16)
					{
						// Set default word size
						wordSize = wordMaximum - 1;
					}

					// Word count									
					Int32 wordCount = index + ((wordSize * 3) / 4) / 2;

					// Comparision between source length
					if(wordCount > source.Length)
					{
						// Make equal to size of encoding
						wordCount = source.Length;
					}
					else
					{
						// Subtract and adjust
						wordCount = wordCount - 2;
					}

					// Encode set with character set
					encoder.SetOutputBytes(StringUtil.EncodeText(StringUtil.SubstringRange(source, index, wordCount), charset));
					encoder.Finish();

					// Encode bytes in font, encoded bytes, and ending
					Byte[] encodedString = encoder.GetInputBytes();
					chunk.AppendRange(front, 0, front.Length);
					chunk.AppendRange(encodedString, 0, encodedString.Length);
					chunk.AppendRange(back, 0, back.Length);
				
					// Check count
					if(wordCount < source.Length)
					{
						// Newline
						chunk.AppendRange(TextConstants.CrLfBytes, 0, TextConstants.CrLfBytes.Length);
					}

					// Write fold		
					position = FoldBuffer(buffer, chunk.ToArray(), position, wordMaximum);

					// Set count
					index = wordCount;

					// Start next word
					chunk.SetBytes(TextConstants.SpaceBytes);
				}
				catch(System.Exception){ break; }
			}		
		}

		/// <summary>
		/// Encode the phrase.
		/// </summary>
		/// <param name="prefix">Text placed before the phrase.</param>
		/// <param name="source">Source string.</param>
		/// <param name="wordMaximum">Maximum line size.</param>
		/// <param name="targetCharset">Charset for non-ASCII text.</param>
		/// <returns>Returns the encoded phrase.</returns>
		private static String AddPhrase(String prefix, String source,
			Int32 wordMaximum, String targetCharset)
		{
			// Initialize			
			GrowableByteBuffer buffer = new GrowableByteBuffer();
			buffer.AppendText(prefix);

			// Line out
			String stringParts = TextConstants.Empty;
			String line = TextConstants.Empty;
			String wordCharset = StringUtil.EmptyText;
			String charset = StringUtil.EmptyText;
			String previousCharset = StringUtil.EmptyText;

			// Check for quotes
			for (Int32 index = 0; index < source.Length; ++index)
			{
				// Set character
				Char glyph = source[index];

				// Check for space
				switch(glyph)
				{
					case '\r':
					case '\n':
	
						// Set to whitespace
						glyph = ' ';
						break;
				}

				// Check for space
				switch (glyph)
				{
					case ' ':
					case '\t':

						// Add to phrase
						stringParts = stringParts + line;
						line = glyph + TextConstants.Empty;
						wordCharset = StringUtil.EmptyText;
						break;

					// Sub case for special chars
					case '"':

						// Add phrase
						if(line.ToString().EndsWith(StringTable.StringLookup.GetString(2300)) == false)
						{
							// Add to phrase
							stringParts = stringParts + line;

							// Encode all lines
							if (stringParts.Length > 0)
							{
								FoldString(buffer, stringParts.ToString(), charset, previousCharset,
									wordMaximum);
							}

							// Reset string parts
							stringParts = TextConstants.Empty;
							FoldString(buffer, StringTable.StringLookup.GetString(19306), StringUtil.EmptyText, charset, wordMaximum);

							// No longer encoding
							previousCharset = charset = wordCharset = StringUtil.EmptyText;
							line = TextConstants.Empty;
						}
						else
						{
							// Add to string
							line = line + glyph;
						}
						break;

					default:

						// Get charset marker from character
						String unicodeChar = GetUnicodeFromChar(glyph);

						// Check for a change			
						if (!unicodeChar.Equals(wordCharset))
						{
							// Same as current charset
							if (unicodeChar.Equals(charset))
							{
								wordCharset = unicodeChar;
							}

							// Switch to the target charset
							else if (!charset.Equals(targetCharset) && targetCharset.Length > 0)
							{
								// Encode all lines
								if(stringParts.Length > 0)
								{
									FoldString(buffer, stringParts.ToString(), charset, previousCharset,
										wordMaximum);
								}

								// Reset string parts
								stringParts = TextConstants.Empty;

								// Set new charset
								previousCharset = charset;
								charset = wordCharset = targetCharset;
							}
							
							// Switch to the character's charset
							else if (!unicodeChar.Equals(StringUtil.EmptyText) && targetCharset.Length == 0)
							{
								// Encode all lines
								if(stringParts.Length > 0)
								{
									FoldString(buffer, stringParts.ToString(), charset, previousCharset,
										wordMaximum);
								}

								// Reset string parts
								stringParts = TextConstants.Empty;

								// Set new charset
								previousCharset = charset;
								charset = wordCharset = unicodeChar;
							}
						}

						// Add to string
						line = line + glyph;
						break;
				}
			}

			// Add to phrase
			stringParts = stringParts + line;
			
			// Encode all lines
			FoldString(buffer, stringParts.ToString(), charset, previousCharset,
				wordMaximum);

			// Return parts
			String bufferParts = StringUtil.DecodePlatformBytes(buffer.ToArray());
			return bufferParts;
		}

		/// <summary>
		/// Decodes a byte range.
		/// </summary>
		/// <param name="buffer"></param>
		/// <param name="index"></param>
		/// <param name="count"></param>
		/// <returns></returns>
		internal String DecodeBytes(Byte[] buffer, Int32 index, Int32 count)
		{
			// Check encoding
			if(this.readEncoding == null || this.readEncoding.Length <= 0)
			{
				// A null or empty read charset means the platform default.
				return StringUtil.DecodeDefaultRange(buffer, index, count);
			}

			return StringUtil.DecodeText(buffer, index, count, this.readEncoding);
		}
	
		/// <summary>
		/// Gets a text buffer
		/// </summary>
		/// <param name="buffer">Buffer data.</param>
		/// <returns>Text buffer.</returns>
		internal String DecodeToString(Byte[] buffer)
		{
			// Check encoding
			if(this.readEncoding == null || this.readEncoding.Length <= 0)
			{
				return StringUtil.DecodeDefault(buffer);
			}
			return StringUtil.DecodeTextWithEncoding(buffer, this.readEncoding);
		}
	
		/// <summary>
		/// Gets bytes from a buffer.
		/// </summary>
		/// <param name="source">Source buffer.</param>
		/// <returns>Buffer as bytes.</returns>
		internal Byte[] EncodeToBytes(String source)
		{
			// Check encoding
			if(this.writtenEncoding == null || this.writtenEncoding.Length <= 0)
			{
				// A null or empty written charset means the platform default.
				return StringUtil.EncodeDefault(source);
			}
			return StringUtil.EncodeText(source, this.writtenEncoding);
		}

		/// <summary>
		/// Gets a decoded string.
		/// </summary>
		/// <param name="source">Source string.</param>
		/// <returns></returns>
		internal String DecodeHeader(String source)
		{
			// Return value
			String returnString  = TextConstants.Empty;
			Int32 index		= 0;
			Int32 where;
			Int32 end;

			// Set mechanism
			AldeRexnsferStream gateway = new AldeRexnsferStream(null, new Object());

			// Check string
			while(true)
			{
				// Check for header
				where = source.IndexOf(StringTable.StringLookup.GetString(335680), index);

				// Check position
				if(where == -1)
				{
					break;
				}

				// Set size with header
				where = where + 2;

				// Check for ending
				if(source.IndexOf(StringTable.StringLookup.GetString(335698), where) == -1)
				{
					break;
				}

				// Text before the encoded word
				String parameter = StringUtil.SubstringRange(source, index, where - 2);

				// Add to return string
				String contribute = returnString;
				// Blanks between two encoded words are dropped. The text before the first one is
				// kept as it is.
				returnString = contribute + ((contribute.Length > 0 && parameter.Trim().Length == 0) ? parameter.Trim() : parameter);

				// Get next position
				end = source.IndexOf(StringTable.StringLookup.GetString(19492), where);

				// Check position
				if(end == -1)
				{
					break;
				}

				// Get encoding
				String encoding = StringUtil.SubstringRange(source, where, end);
				
				// Set position
				Int32 position = end + 1;
				end = source.IndexOf(StringTable.StringLookup.GetString(19492), position);

				// Check position
				if(end == -1)
				{
					break;
				}

				// Get type
				String type = StringUtil.SubstringRange(source, position, end);

				// Set position
				position = end + 1;
				index = source.IndexOf(StringTable.StringLookup.GetString(335698), position);
				
				// Get text
				String text = StringUtil.SubstringRange(source, position, index);

				// Decode string
				try
				{
					// Parse out
					gateway.SetInputBytes(StringUtil.EncodePlatform(text));
					// One type name selects mode 1. Every other name selects mode 2, and in mode 2
					// an underscore is read as a space.
					Int32 mode = StringUtil.EqualsIgnoreCase(type, StringTable.StringLookup.GetString(335706)) ? 1 : 2;
					gateway.SetMode(mode);
					gateway.Run(1);

					String decodedString = StringUtil.DecodeTextWithEncoding(gateway.GetOutputBytes(), encoding);
					
					// Check encoding
					if(mode == 2)
					{
						// Replace string
						decodedString = decodedString.Replace('_', ' ');
					}

					// Turn to return string
					returnString = returnString + decodedString;
				}
				catch(System.Exception){}

				// Skip the ending
				index = index + 2;
			}

			// Add the rest
			returnString = returnString + StringUtil.SubstringFrom(source, index);

			// Decode the second stage
			String decodedText = TextConstants.Empty;
			#region Do-While
			// A second pass decodes runs between the start and end markers with SecondaryKey. Text
			// outside those runs is kept as it is.
			index	= 0;
			do
			{
				// Parse out
				where = returnString.IndexOf(StringTable.StringLookup.GetString(335712), index);

				// Check position
				if(where == -1)
				{
					where = returnString.IndexOf(StringTable.StringLookup.GetString(335722), index);
				}

				// Check position
				if(where == -1)
				{
					// End routines
					break;	
				}

				// Keep the text before the run
				decodedText = decodedText + StringUtil.SubstringRange(returnString, index, where);

				// Parse end
				index = returnString.IndexOf(StringTable.StringLookup.GetString(335732), where);

				// Check position
				if(index == -1)
				{
					index = returnString.IndexOf(StringTable.StringLookup.GetString(335742), where);
				}

				// Check position
				if(index == -1)
				{
					// End
					index = where;
					break;
				}

				// Make adjustments
				index = index + 3;					

				// Added string
				try
				{
					// Add to decoded text
					decodedText = decodedText + StringUtil.DecodeTextWithEncoding(StringUtil.EncodePlatform(StringUtil.SubstringRange(returnString, where, index))
										, StringUtil.SecondaryKey);
				}
				catch(System.Exception){}
			}
			while(true);
			#endregion

			// Check index
			if(index < returnString.Length)
			{
				// Add to content
				decodedText = decodedText + StringUtil.SubstringFrom(returnString, index);
			}

			// Trim source and return
			string trimmedReturnString = decodedText.Trim();
			return trimmedReturnString;
		}
		
		/// <summary>
		/// Parses a charset parameter.
		/// </summary>
		/// <param name="source">Source header value.</param>
		internal void ParseCharsetParameter(String source)
		{
			// Check encoding
			if(this.readEncoding == null)
			{
				// No charset to replace
				return;
			}

			// Init
			Int32 where = source.ToLower().IndexOf(StringTable.StringLookup.GetString(285172));

			// Check if bad
			if(where == -1)
			{
				return;
			}

			// Encoded pattern
			where = source.IndexOf(StringTable.StringLookup.GetString(19356), where);

			// Check if bad
			if(where == -1)
			{
				return;
			}

			// Gather encoding
			Int32 start = where + 1;
			where = source.IndexOf(StringTable.StringLookup.GetString(9420), start);

			// Set value
			this.readEncoding = (where != -1) ? StringUtil.SubstringRange(source, start, where)
				: StringUtil.SubstringFrom(source, start);
	
			// Trim encoding
			this.readEncoding = this.readEncoding.Trim();
			// Strips one quote from each end, so that a quoted value resolves like a bare one.
			if(this.readEncoding.StartsWith(StringTable.StringLookup.GetString(19306)))
			{
				this.readEncoding = StringUtil.SubstringFrom(this.readEncoding, 1);
			}
			if(this.readEncoding.EndsWith(StringTable.StringLookup.GetString(19306)))
			{
				this.readEncoding = StringUtil.SubstringRange(this.readEncoding, 0, this.readEncoding.Length - 1);
			}

			// Resolve name
			this.readEncoding = StringUtil.ResolveEncodingName(this.readEncoding);
		}
				
		/// <summary>
		/// Marks the start of the text and of every line.
		/// </summary>
		/// <param name="source">Text buffer</param>
		/// <returns></returns>
		internal static GrowableByteBuffer WrapLines(GrowableByteBuffer source)
		{
			// Initialize
			Int32 index = 0;

			// Get buffer
			Byte[] returnValueParts = StringUtil.EncodePlatform(StringTable.StringLookup.GetString(2440));
			Byte[] returnSubvalueContinueParts	= StringUtil.EncodePlatform(StringTable.StringLookup.GetString(335752));
			Int32 contentEndPart;
			
			// Set value
			GrowableByteBuffer returnReader = new GrowableByteBuffer();

			// Test buffer
			if(source.IndexOf(returnValueParts) == 0)
			{
				returnReader.Append(returnValueParts).Append(returnValueParts);
				index = 1;
			}
	
			// Write parts
			while((contentEndPart = source.IndexOfFrom(returnSubvalueContinueParts, index)) > 0)
			{
				// Write
				returnReader.Append(source.Slice(index, contentEndPart))
					.Append(returnSubvalueContinueParts)
					.Append(returnValueParts);
				// Steps past the two-byte separator that was just copied.
				index = contentEndPart + 2;
			}

			// Return value
			GrowableByteBuffer iteratorReader = returnReader.Append(source.Slice(index, source.Length()));
			return iteratorReader;
		}
	}

	#endregion MimeHeaderEncoder
}
