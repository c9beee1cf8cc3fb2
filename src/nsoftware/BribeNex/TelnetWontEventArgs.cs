/*
 * Exposes one option code read-only; only code within the assembly can change it.
 */
namespace nsoftware.BribeNex {
public class TelnetWontEventArgs : System.EventArgs {
  internal string Charset;
  internal int _OptionCode; public int OptionCode { get { return _OptionCode; } }
  public TelnetWontEventArgs() {
    Charset = null;
    _OptionCode = 0;
  }
}
}
