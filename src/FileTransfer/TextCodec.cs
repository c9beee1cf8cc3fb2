using System;

namespace FileTransfer {

/// <summary>
/// Helper functions for converting between text and bytes in a given encoding.
/// </summary>
internal sealed class TextCodec
{

  /// <summary>
  /// Encodes the text into bytes using the named encoding.
  /// </summary>
  public static byte[] EncodeText(String text, String encoding) 
  {
    // The encoding is given by name, so the result depends on how StringUtil resolves that name.
    byte[] result = StringUtil.EncodeText(text, encoding);
    return result;
  }
  
  /// <summary>
  /// Decodes the bytes into text using the named encoding.
  /// </summary>
  public static string DecodeText(byte[] data, String encoding)
  {
    // Bytes must have been encoded with the same named encoding to round-trip unchanged.
    string result = StringUtil.DecodeTextWithEncoding(data, encoding);
    return result;
  }
}

}
