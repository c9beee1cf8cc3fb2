/*
 * Holds raw suboption bytes, exposed as-is or as text.
 */
namespace nsoftware.BribeNex {
public class TelnetSubOptionEventArgs : System.EventArgs {
  internal string Charset;
  internal byte[] _SubOptionB; public byte[] SubOptionB { get { return _SubOptionB; } }
  /// <summary>
  /// Decodes anew on every read, using the current Charset.
  /// </summary>
  public string SubOption { get { return FileTransfer.TextCodec.DecodeText(SubOptionB, Charset); } }
  public TelnetSubOptionEventArgs() {
    Charset = null;
    _SubOptionB = null;
  }
}
}
