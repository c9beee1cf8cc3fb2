/*
 * Carries a disconnect's status code and description, which are readable publicly but can only be
 * set from inside the assembly.
 */
namespace nsoftware.BribeNex {
public class TelnetDisconnectedEventArgs : System.EventArgs {
  internal string Charset;
  internal int _StatusCode; public int StatusCode { get { return _StatusCode; } }
  internal string _Description; public string Description { get { return _Description; } }
  public TelnetDisconnectedEventArgs() {
    Charset = null;
    _StatusCode = 0;
    _Description = null;
  }
}
}
