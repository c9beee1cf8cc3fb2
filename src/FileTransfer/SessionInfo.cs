/*
 * Holds host, resource, port, timeout, token and a public Timestamp for one session through plain
 * getters and setters. Clone makes a shallow copy.
 */
using System;

namespace FileTransfer {
  internal class SessionInfo : ICloneable {

    /* Private Instance Fields */

    private String host = "";
    private String resource = "";
    private int port = 0;
    /// <summary>
    /// Public field with no accessor pair, unlike the others; it starts at zero.
    /// </summary>
    internal long Timestamp = 0;
    private int timeout = 0;
    private String token = "";

    // Dummy constructor
    public SessionInfo() {

    }

    public String GetHost() {
      String value = host;

      return value;
    }

    public String GetResource() {
      String value = resource;

      return value;
    }

    public int GetPort() {
      int value = port;

      return value;
    }

    public int GetTimeout() {
      int value = timeout;

      return value;
    }

    public String GetToken() {
      String value = token;

      return value;
    }
    
    //// Setter members ////

    public void SetHost(String value) {
      host = value;
    }
    
    public void SetResource(String value) {
      resource = value;
    }
    
    public void SetPort(int value) {
      port = value;
    }
    
    public void SetTimeout(int value) {
      timeout = value;
    }
    
    public void SetToken(String value) {
      token = value;
    }
    
    public object Clone() {
      // Every field is a string or number, so setters called on the copy leave the original
      // unchanged.
      object copy = MemberwiseClone();

      return copy;
    }
  }
}
