/*
 * Read-only event data for an Ipmonitor error: an integer code and a description, set through
 * internal fields within the assembly.
 */
using System;

namespace nsoftware.BribeNex {

public class IpmonitorErrorEventArgs : EventArgs {
  internal string Charset;

  internal int _ErrorCode;
  public int ErrorCode {
    get { return _ErrorCode; }
  }

  internal string _Description;
  public string Description {
    get { return _Description; }
  }

  public IpmonitorErrorEventArgs() {
    Charset = null;
    _ErrorCode = 0;
    _Description = null;
  }
}
}
