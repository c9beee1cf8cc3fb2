using System;
using System.Text;

namespace FileTransfer {

/// <summary>
/// TextBuffer provides more efficient string concatenation than traditional String objects by utilizing a .NET StringBuilder object.
/// </summary>
internal sealed class TextBuffer {

	#region Constructors
	
	/// <summary>
	/// Creates a new TextBuffer.
	/// </summary>
	internal TextBuffer(string value) : this() 
	{
		// A null value goes to StringBuilder.Append(string), which appends nothing.
		Append(value);
	}

	/// <summary>
	/// Creates a new TextBuffer using the default capacity (2048).
	/// </summary>
	internal TextBuffer () : this(2048)
	{
	}

	/// <summary>
	/// Creates a new TextBuffer with the specified capacity.
	/// </summary>
	/// <param name="capacity">The initial buffer size of the TextBuffer.</param>
	internal TextBuffer (int capacity) {
		builder = new StringBuilder(capacity);
	}

	#endregion Constructors

	#region Public properties

	/// <summary>
	/// Gets the length of this instance.
	/// </summary>
	public int GetLength() {
		return builder.Length;
	}

	/// <summary>
	/// Sets the length of this instance.
	/// </summary>
	public void SetLength(int value) {
		// Shrinking the length drops characters past the new length; growing it pads with '\0'.
		builder.Length = value;
	}
	
	#endregion Public properties

	#region Public methods

	/// <summary>
	/// Sets the Length of value of this TextBuffer.
	/// </summary>
	/// <param name="length"></param>
	internal void Truncate (int length)
	{
		SetLength(length);
	}
	/// <summary>
	/// Get the character at the specified index of this TextBuffer.
	/// </summary>
	/// <param name="position">The position of the character to retrieve.</param>
	public char CharAt(int position)
	{
		return builder[position];
	}

	/// <summary>
	/// Appends a byte to the TextBuffer.
	/// </summary>
	/// <param name="value">The byte to append to the TextBuffer.</param>
	public TextBuffer Append (byte value) 
	{
		// StringBuilder appends the byte as its decimal digits, for example 65 becomes "65", not
		// 'A'.
		builder.Append(value);
		return this;
	}
	
	/// <summary>
	/// Appends a string representation of an object to the TextBuffer.
	/// </summary>
	/// <param name="value">The object to append to the TextBuffer.</param>
	public TextBuffer Append (object value) 
	{
		// A null value throws NullReferenceException.
		return this.Append(value.ToString());
	}
	
	/// <summary>
	/// Appends the char representation of a TextBuffer to the TextBuffer.
	/// </summary>
	/// <param name="value">The TextBuffer to append to the TextBuffer.</param>
	public TextBuffer Append (TextBuffer value) 
	{
		return this.Append(value.ToText());
	}

	/// <summary>
	/// Appends the character representation of the provided byte array to the TextBuffer.
	/// </summary>
	/// <param name="value">The byte array to append to the TextBuffer.</param>
	public TextBuffer Append (byte[] value) 
	{
		return this.AppendBytes(value, 0, value.Length);
	}

	/// <summary>
	/// Appends a section of a byte array to the TextBuffer.
	/// </summary>
	/// <param name="value">The byte array providing the section to append to the TextBuffer.</param>
	/// <param name="start">The starting position to append from.</param>
	/// <param name="length">The number of characters to append.</param>
	public TextBuffer AppendBytes (byte[] value, int start, int length) 
	{
		// The bytes are decoded with StringUtil's default encoding. A multi-byte sequence split at
		// start or length may decode to replacement characters.
		builder.Append(StringUtil.DefaultEncoding().GetChars(value, start, length));
		return this;
	}
	
	/// <summary>
	/// Appends a string to the TextBuffer.
	/// </summary>
	/// <param name="value">The string to append to the TextBuffer.</param>
	public TextBuffer Append (string value)
	{
		builder.Append(value);
		return this;
	}

	/// <summary>
	/// Appends a character to the TextBuffer.
	/// </summary>
	/// <param name="value">The character to append to the TextBuffer.</param>
	public TextBuffer Append (char value) 
	{
		builder.Append(value);
		return this;
	}
		
	/// <summary>
	/// Appends a section of a character array to the TextBuffer.
	/// </summary>
	/// <param name="value">The characters to append to the TextBuffer.</param>
	/// <param name="start">The starting position to append from.</param>
	/// <param name="length">The number of characters to append.</param>
	public TextBuffer AppendChars (char[] value, int start, int length)
	{
		// Throws ArgumentOutOfRangeException if start plus length exceeds the array.
		builder.Append(value, start, length);
		return this;
	}

	/// <summary>
	/// Returns the byte representation of the entire TextBuffer value.
	/// </summary>
	public byte[] ToBytes() 
	{
		// Encodes with StringUtil's default encoding, the counterpart of AppendBytes.
		return StringUtil.EncodeDefault(ToText());
	}
	
	/// <summary>
	/// Returns the string representation of the entire TextBuffer value.
	/// </summary>
	public string ToText()
	{
		return builder.ToString();
	}

	/// <summary>
	/// Returns a substring of the TextBuffer.
	/// </summary>
	/// <param name="start">The starting position to extract from.</param>
	/// <param name="length">The number of characters to extract.</param>
	public string Substring(int start, int length)
	{
		// Builds only the requested range; start plus length must not exceed GetLength().
		return builder.ToString(start, length);
	}

	#endregion Public methods

	#region Private fields

	private StringBuilder builder;
	#endregion Private fields
}
}
