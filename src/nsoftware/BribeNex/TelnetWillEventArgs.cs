/*
 * Carries a single option code, zero until assembly code sets the internal field.
 */
namespace nsoftware.BribeNex {
public class TelnetWillEventArgs : System.EventArgs {
  internal string Charset;
  internal int _OptionCode; public int OptionCode { get { return _OptionCode; } }
  public TelnetWillEventArgs() {
    Charset = null;
    _OptionCode = 0;
  }
}
}
