namespace nsoftware.BribeNex {
using System;
using FileTransfer;

/// <summary>
/// Packet information for a SyslogPacketIn event.
/// </summary>
public class SyslogPacketInEventArgs : EventArgs {


	/// <summary>
	/// Character set that Packet uses to decode PacketB.
	/// </summary>
	internal string Charset;

	#region Other Properties

	/// <summary>
	/// Each field is set by the event's sender; handlers only read the properties.
	/// </summary>
	internal int _FacilityCode;
	/// <summary>
	/// The syslog message's facility code.
	/// </summary>
	public int FacilityCode {
		get{
			return _FacilityCode;}
		
	}

	internal string _Facility;
	/// <summary>
	/// The string for the syslog message's facility.
	/// </summary>
	public string Facility {
		get{
			return _Facility;}
		
	}

	internal int _SeverityCode;
	/// <summary>
	/// The syslog message's severity code.
	/// </summary>
	public int SeverityCode {
		get{
			return _SeverityCode;}
		
	}

	internal string _Severity;
	/// <summary>
	/// The string for the syslog message's severity.
	/// </summary>
	public string Severity {
		get{
			return _Severity;}
		
	}

	internal string _Timestamp;
	/// <summary>
	/// The syslog message's timestamp.
	/// </summary>
	public string Timestamp {
		get{
			return _Timestamp;}
		
	}

	internal string _Hostname;
	/// <summary>
	/// The hostname given for the syslog message.
	/// </summary>
	public string Hostname {
		get{
			return _Hostname;}
		
	}

	internal string _Message;
	/// <summary>
	/// The syslog message.
	/// </summary>
	public string Message {
		get{
			return _Message;}
		
	}

	/// <summary>
	/// True when the packet conforms to RFC 3164.
	/// </summary>
	internal bool _Conforms;
	/// <summary>
	/// If the packet conforms to RFC 3164.
	/// </summary>
	/// <remarks>
	/// If the packet conforms to the RFC 3164 specification, Conforms will be set to true.
	/// </remarks>
	public bool Conforms {
		get{
			return _Conforms;}
		
	}

	/// <summary>
	/// Raw datagram bytes. The getter hands out the array itself, so any change made through it is
	/// seen by Packet.
	/// </summary>
	internal byte[] _PacketB;
	public byte[] PacketB {
		get{
			return _PacketB;}
	}

	/// <summary>
	/// Decoded again from PacketB on every read, so a change to Charset or to the byte array
	/// changes the result.
	/// </summary>
	public string Packet {
		get{
			return TextCodec.DecodeText(PacketB, Charset);
		}
	}

	internal string _SourceAddress;
	/// <summary>
	/// The source address of the datagram.
	/// </summary>
	public string SourceAddress {
		get{
			return _SourceAddress;}
		
	}

	internal int _SourcePort;
	/// <summary>
	/// The source port of the datagram.
	/// </summary>
	public int SourcePort {
		get{
			return _SourcePort;}
		
	}

	#endregion
}
}
