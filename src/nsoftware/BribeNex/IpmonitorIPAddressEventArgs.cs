/*
 * Read-only event data holding a single IP address string, assigned through an internal field.
 */
using System;

namespace nsoftware.BribeNex {

public class IpmonitorIPAddressEventArgs : EventArgs {
  internal string Charset;

  internal string _IpAddress;
  public string IpAddress {
    get { return _IpAddress; }
  }

  public IpmonitorIPAddressEventArgs() {
    Charset = null;
    _IpAddress = null;
  }
}
}
