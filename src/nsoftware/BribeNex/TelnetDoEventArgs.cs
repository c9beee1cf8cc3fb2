/*
 * Holds one option code, set internally and exposed read-only through OptionCode.
 */
namespace nsoftware.BribeNex {
public class TelnetDoEventArgs : System.EventArgs {
  internal string Charset;
  internal int _OptionCode; public int OptionCode { get { return _OptionCode; } }
  public TelnetDoEventArgs() {
    Charset = null;
    _OptionCode = 0;
  }
}
}
