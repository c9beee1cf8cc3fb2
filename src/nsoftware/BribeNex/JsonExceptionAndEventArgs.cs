/*
 * Defines the arguments sent with the JSON component's events and the exception type it throws.
 * Each args class keeps its values in internal fields, settable only from inside the assembly, and
 * exposes them through read-only properties. The redirect args are the one exception: a handler
 * can set Accept there. Every args class carries an internal Charset, and the characters args use
 * it to turn raw bytes into text.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;

namespace nsoftware.BribeNex {
  #region Event Args classes

  /// <summary>
  /// Holds the text as bytes rather than a string; TextB returns that array as stored.
  /// </summary>
  public class JsonCharactersEventArgs : EventArgs {
    internal string Charset;
    internal byte[] _TextB = null;
    public byte[] TextB {
      get {
        return _TextB;
      }
    }
    public string Text {
      get {
        // Decodes on every access with the Charset stored on this event; nothing is cached, and a
        // null array is passed straight to the decoder.
        return FileTransfer.TextCodec.DecodeText(TextB, Charset);
      }
    }
  }

  /// <summary>
  /// StatusCode stays 0 and Description null unless they are set before the event is raised.
  /// </summary>
  public class JsonConnectedEventArgs : EventArgs {
    internal string Charset;
    internal int _StatusCode = 0;
    public int StatusCode {
      get {
        return _StatusCode;
      }
    }
    internal string _Description = null;
    public string Description {
      get {
        return _Description;
      }
    }
  }

  /// <summary>
  /// Same shape as the connected and disconnected args, plus ConnectionEvent naming which change
  /// occurred.
  /// </summary>
  public class JsonConnectionStatusEventArgs : EventArgs {
    internal string Charset;
    internal string _ConnectionEvent = null;
    public string ConnectionEvent {
      get {
        return _ConnectionEvent;
      }
    }
    internal int _StatusCode = 0;
    public int StatusCode {
      get {
        return _StatusCode;
      }
    }
    internal string _Description = null;
    public string Description {
      get {
        return _Description;
      }
    }
  }

  public class JsonDisconnectedEventArgs : EventArgs {
    internal string Charset;
    internal int _StatusCode = 0;
    public int StatusCode {
      get {
        return _StatusCode;
      }
    }
    internal string _Description = null;
    public string Description {
      get {
        return _Description;
      }
    }
  }

  public class JsonEndElementEventArgs : EventArgs {
    internal string Charset;
    internal string _Element = null;
    public string Element {
      get {
        return _Element;
      }
    }
  }

  /// <summary>
  /// Pairs an error code with its description; they default to 0 and null.
  /// </summary>
  public class JsonErrorEventArgs : EventArgs {
    internal string Charset;
    internal int _ErrorCode = 0;
    public int ErrorCode {
      get {
        return _ErrorCode;
      }
    }
    internal string _Description = null;
    public string Description {
      get {
        return _Description;
      }
    }
  }
  

  /// <summary>
  /// One header as a field name and value pair, both null until set.
  /// </summary>
  public class JsonHeaderEventArgs : EventArgs {
    internal string Charset;
    internal string _Field = null;
    public string Field {
      get {
        return _Field;
      }
    }
    internal string _Value = null;
    public string Value {
      get {
        return _Value;
      }
    }
  }

  /// <summary>
  /// Unlike the characters args, this text is kept as a ready string, so Charset plays no part in
  /// reading it.
  /// </summary>
  public class JsonIgnorableWhitespaceEventArgs : EventArgs {
    internal string Charset;
    internal string _Text = null;
    public string Text {
      get {
        return _Text;
      }
    }
  }

  public class JsonRedirectEventArgs : EventArgs {
    internal string Charset;
    internal string _Location = null;
    public string Location {
      get {
        return _Location;
      }
    }
    /// <summary>
    /// Starts false and has the only public setter among these args, so it is how a handler passes
    /// a choice back through the shared args object.
    /// </summary>
    internal bool _Accept = false;
    public bool Accept {
      get {
        return _Accept;
      }
      set {
        _Accept = value;
      }
    }
  }

  /// <summary>
  /// Cookie attributes arrive as plain strings; Expires is not parsed into a date here.
  /// </summary>
  public class JsonSetCookieEventArgs : EventArgs {
    internal string Charset;
    internal string _Name = null;
    public string Name {
      get {
        return _Name;
      }
    }
    internal string _Value = null;
    public string Value {
      get {
        return _Value;
      }
    }
    internal string _Expires = null;
    public string Expires {
      get {
        return _Expires;
      }
    }
    internal string _Domain = null;
    public string Domain {
      get {
        return _Domain;
      }
    }
    internal string _Path = null;
    public string Path {
      get {
        return _Path;
      }
    }
    /// <summary>
    /// False unless set, like the other flag defaults in this file.
    /// </summary>
    internal bool _Secure = false;
    public bool Secure {
      get {
        return _Secure;
      }
    }
  }

  public class JsonStartElementEventArgs : EventArgs {
    internal string Charset;
    internal string _Element = null;
    public string Element {
      get {
        return _Element;
      }
    }
  }

  /// <summary>
  /// HTTPVersion is a string beside the numeric StatusCode and its Description.
  /// </summary>
  public class JsonStatusEventArgs : EventArgs {
    internal string Charset;
    internal string _HTTPVersion = null;
    public string HTTPVersion {
      get {
        return _HTTPVersion;
      }
    }
    internal int _StatusCode = 0;
    public int StatusCode {
      get {
        return _StatusCode;
      }
    }
    internal string _Description = null;
    public string Description {
      get {
        return _Description;
      }
    }
  }
  #endregion
  #region Exception Class(es)
  /// <summary>
  /// Marked serializable so instances can be written out and rebuilt through the constructor that
  /// takes SerializationInfo.
  /// </summary>
  [Serializable()]
  public class BribeNexJsonException : BribeNexException {
    public BribeNexJsonException() : base() {}
    public BribeNexJsonException(String msg) : base(msg) {}
    public BribeNexJsonException(String msg, Exception e) : base(msg, e) {}
    /// <summary>
    /// The runtime serializer calls this to rebuild the exception; it defers entirely to the base
    /// and adds no state.
    /// </summary>
    protected BribeNexJsonException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    /// <summary>
    /// The override only adds the serialization-formatter permission demand; the data written is
    /// whatever the base writes.
    /// </summary>
    [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context) {
      base.GetObjectData(info, context);
    }
    /// <summary>
    /// Internal constructor that wraps an ErrorInfo; the base constructor decides how that becomes
    /// the message.
    /// </summary>
    internal BribeNexJsonException(FileTransfer.ErrorInfo e) : base(e) {}
  }
  #endregion
}
