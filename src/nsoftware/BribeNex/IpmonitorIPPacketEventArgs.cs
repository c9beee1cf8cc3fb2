/*
 * Read-only event data describing one captured IP packet: addresses, ports and IP header values as
 * integers, plus the raw payload bytes. The fields are internal, so they are filled within the
 * assembly, while handlers only read them. Charset is kept alongside so the payload can be turned
 * into text on request.
 */
using System;

namespace nsoftware.BribeNex {

public class IpmonitorIPPacketEventArgs : EventArgs {
  internal string Charset;

  internal string _SourceAddress;
  public string SourceAddress {
    get { return _SourceAddress; }
  }

  internal int _SourcePort;
  public int SourcePort {
    get { return _SourcePort; }
  }

  internal string _DestinationAddress;
  public string DestinationAddress {
    get { return _DestinationAddress; }
  }

  internal int _DestinationPort;
  public int DestinationPort {
    get { return _DestinationPort; }
  }

  internal int _IPVersion;
  public int IPVersion {
    get { return _IPVersion; }
  }

  internal int _TOS;
  public int TOS {
    get { return _TOS; }
  }

  internal int _Id;
  public int Id {
    get { return _Id; }
  }

  internal int _Flags;
  public int Flags {
    get { return _Flags; }
  }

  internal int _Offset;
  public int Offset {
    get { return _Offset; }
  }

  internal int _TTL;
  public int TTL {
    get { return _TTL; }
  }

  internal int _Checksum;
  public int Checksum {
    get { return _Checksum; }
  }

  internal int _IPProtocol;
  public int IPProtocol {
    get { return _IPProtocol; }
  }

  /// <summary>
  /// Raw payload bytes; handlers needing exact binary content should read this rather than the
  /// decoded string.
  /// </summary>
  internal byte[] _PayloadB;
  public byte[] PayloadB {
    get { return _PayloadB; }
  }

  /// <summary>
  /// Decodes PayloadB with Charset on every access, so repeated reads repeat the conversion and a
  /// wrong Charset yields garbled text.
  /// </summary>
  public string Payload {
    get { return FileTransfer.TextCodec.DecodeText(PayloadB, Charset); }
  }

  /// <summary>
  /// Every field starts as zero or null until it is assigned.
  /// </summary>
  public IpmonitorIPPacketEventArgs() {
    Charset = null;
    _SourceAddress = null;
    _SourcePort = 0;
    _DestinationAddress = null;
    _DestinationPort = 0;
    _IPVersion = 0;
    _TOS = 0;
    _Id = 0;
    _Flags = 0;
    _Offset = 0;
    _TTL = 0;
    _Checksum = 0;
    _IPProtocol = 0;
    _PayloadB = null;
  }
}
}
