namespace nsoftware.BribeNex {
using System;
using System.Runtime.CompilerServices;



/// <summary>
/// Data for one received ICMP message; fields are filled by the component before the event is
/// raised.
/// </summary>
public class IcmpportDataInEventArgs : EventArgs 
{
      /// <summary>
      /// Encoding name used to turn the raw payload into text.
      /// </summary>
      internal string Charset;
      internal int _MessageType;
      internal int _MessageSubType;
      /// <summary>
      /// Raw payload bytes; the MessageData text is decoded from this array on every read, so
      /// repeated reads decode again.
      /// </summary>
      internal byte[] _MessageDataB;
      internal int _Checksum;
      internal string _SourceAddress;

  /// <summary>
  /// Retrieves the ICMP type of the ICMP message.
  /// </summary>
  public int MessageType {[MethodImplAttribute(MethodImplOptions.NoInlining)]get{return _MessageType;}}
  
  /// <summary>
  /// Retrieves the subtype of the ICMP message.
  /// </summary>
  public int MessageSubType {[MethodImplAttribute(MethodImplOptions.NoInlining)]get{return _MessageSubType;}}
  
  /// <summary>
  /// The message content.
  /// </summary>
  public byte[] MessageDataB {[MethodImplAttribute(MethodImplOptions.NoInlining)]get{return _MessageDataB;}}
  
  /// <summary>
  /// The message content.
  /// </summary>
  public string MessageData {[MethodImplAttribute(MethodImplOptions.NoInlining)]get{return FileTransfer.TextCodec.DecodeText(MessageDataB, Charset);}}
  
  /// <summary>
  /// Retrieves the value of the ICMP checksum.
  /// </summary>
  public int Checksum {[MethodImplAttribute(MethodImplOptions.NoInlining)]get{return _Checksum;}}
  
  /// <summary>
  /// The IP address of the sender of the IP datagram.
  /// </summary>
  public string SourceAddress {[MethodImplAttribute(MethodImplOptions.NoInlining)]get{return _SourceAddress;}}

      [MethodImplAttribute(MethodImplOptions.NoInlining)]public IcmpportDataInEventArgs(){}

}


}
