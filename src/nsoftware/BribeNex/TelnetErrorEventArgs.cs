/*
 * Carries an error code and description, which stay zero and null until assembly code assigns the
 * internal fields.
 */
namespace nsoftware.BribeNex {
public class TelnetErrorEventArgs : System.EventArgs {
  internal string Charset;
  internal int _ErrorCode; public int ErrorCode { get { return _ErrorCode; } }
  internal string _Description; public string Description { get { return _Description; } }
  public TelnetErrorEventArgs() {
    Charset = null;
    _ErrorCode = 0;
    _Description = null;
  }
}
}
