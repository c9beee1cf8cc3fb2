using System;
using FileTransfer;
namespace nsoftware.BribeNex {
[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class TraceHop: System.IDisposable, FileTransfer.IDescriptiveProps, System.ICloneable {
  private FileTransfer.SessionInfo session;
  
  
  public TraceHop() {
    session = null;
    session = new FileTransfer.SessionInfo();
  }
  /// <summary>
  /// Shares the given session rather than copying it, so Dispose on this hop also disposes the
  /// caller's object.
  /// </summary>
  internal TraceHop(FileTransfer.SessionInfo obj) {
    session = null;
    session = obj;
  }
  
  internal FileTransfer.SessionInfo Unwrap() { return session; }
  
  [System.ComponentModel.DefaultValueAttribute(0)]
  public int ErrorCode {
    get {
      try {
        // The error code comes from the session's timeout field.
        return session.GetTimeout();
      } catch(FileTransfer.ProtocolException ex) {
        BribeNexException iex = new BribeNexException(ex);
        throw iex;
      }
    }
  }
  
  [System.ComponentModel.DefaultValueAttribute("")]
  public string ErrorDescription {
    get {
      try {
        return session.GetToken();
      } catch(FileTransfer.ProtocolException ex) {
        BribeNexException iex = new BribeNexException(ex);
        throw iex;
      }
    }
  }
  
  [System.ComponentModel.DefaultValueAttribute("")]
  public string HostAddress {
    get {
      try {
        // Host address and host name map to separate session fields, GetHost and GetResource.
        return session.GetHost();
      } catch(FileTransfer.ProtocolException ex) {
        BribeNexException iex = new BribeNexException(ex);
        throw iex;
      }
    }
  }
  
  [System.ComponentModel.DefaultValueAttribute("")]
  public string HostName {
    get {
      try {
        return session.GetResource();
      } catch(FileTransfer.ProtocolException ex) {
        BribeNexException iex = new BribeNexException(ex);
        throw iex;
      }
    }
  }
  
  [System.ComponentModel.DefaultValueAttribute(0)]
  public int Time {
    get {
      try {
        // Round-trip time comes from the session's port field.
        return session.GetPort();
      } catch(FileTransfer.ProtocolException ex) {
        BribeNexException iex = new BribeNexException(ex);
        throw iex;
      }
    }
  }
  
  /// <summary>
  /// Any later property access or Clone throws NullReferenceException because session is null.
  /// </summary>
  public void Dispose() {
    if (session != null && session is System.IDisposable) {
      ((System.IDisposable) session).Dispose();
    }
    session = null;
  }
  
  public object Clone() {
    return new TraceHop((FileTransfer.SessionInfo) session.Clone());
  }
  
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public string[] GetDescriptiveProps() {
    if (session is FileTransfer.IDescriptiveProps) {
      return ((FileTransfer.IDescriptiveProps)session).GetDescriptiveProps();
    }
    // Sessions that lack descriptive props report an empty list and, below, false for
    // serialization.
    return new string[] { };
  }
  
  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
  public bool GetShouldSerialize() {
    if (session is FileTransfer.IDescriptiveProps) {
      return ((FileTransfer.IDescriptiveProps)session).GetShouldSerialize();
    }
    return false;
  }
  
}
}
