/*
 * Holds one option code, assigned inside the assembly and read through OptionCode.
 */
namespace nsoftware.BribeNex {
public class TelnetDontEventArgs : System.EventArgs {
  internal string Charset;
  internal int _OptionCode; public int OptionCode { get { return _OptionCode; } }
  public TelnetDontEventArgs() {
    Charset = null;
    _OptionCode = 0;
  }
}
}
