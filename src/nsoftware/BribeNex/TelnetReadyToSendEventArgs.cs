/*
 * Carries no data beyond an internal Charset, which starts null.
 */
namespace nsoftware.BribeNex {
public class TelnetReadyToSendEventArgs : System.EventArgs {
  internal string Charset;
  public TelnetReadyToSendEventArgs() {
    Charset = null;
  }
}
}
