/*
 * Defines the exception type for HTTP errors and the argument objects handed to HTTP event
 * handlers. Each argument class keeps its data in internal fields that code inside the assembly
 * fills in, and exposes them through get-only properties. The one exception is
 * HttpRedirectEventArgs.Accept, which a handler can also set. HttpTransferEventArgs turns its raw
 * bytes into text on demand, using the Charset field that every argument class carries.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using nsoftware.BribeNex;
using Microsoft.Win32;
using System.IO;
using System.ComponentModel;
using System.ServiceModel;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Security.Permissions;

namespace nsoftware.BribeNex {

  /// <summary>
  /// Every constructor only forwards to BribeNexException, so this type adds no state of its own
  /// and can be caught separately from other BribeNexException errors.
  /// </summary>
  [Serializable]  
  public class BribeNexHttpException : BribeNexException  {
    public BribeNexHttpException() : base() {}
    
    public BribeNexHttpException( String msg ) : base( msg ) {}
    
    public BribeNexHttpException( String msg, Exception e ) : base( msg, e ) {}
    
    /// <summary>
    /// Deserialization constructor that works together with GetObjectData below, so instances
    /// survive a round trip through a serialization formatter.
    /// </summary>
    protected BribeNexHttpException( SerializationInfo info, StreamingContext context ) : base( info, context ) {}
    
    /// <summary>
    /// Demands serialization-formatter permission before it writes any data, then leaves all of the
    /// writing to the base class because this class has no fields to add.
    /// </summary>
    [SecurityPermissionAttribute( SecurityAction.Demand, SerializationFormatter = true )]
    public override void GetObjectData( SerializationInfo info, StreamingContext context ) {
      base.GetObjectData( info, context );
    }
    /// <summary>
    /// Lets code inside the assembly build the exception straight from a FileTransfer.ErrorInfo,
    /// which is passed unchanged to the base constructor.
    /// </summary>
    internal BribeNexHttpException(FileTransfer.ErrorInfo e) : base(e) {}
  }

  /// <summary>
  /// Charset is internal and has no public property; in the code shown, only
  /// HttpTransferEventArgs.Text reads it.
  /// </summary>
  public class HttpConnectedEventArgs : EventArgs {
    internal string Charset;
    internal int _StatusCode;
    public int StatusCode { get { return _StatusCode; } }

    internal string _Description;
    public string Description { get { return _Description; } }

  }

  public class HttpConnectionStatusEventArgs : EventArgs {
    internal string Charset;
    internal string _ConnectionEvent;
    public string ConnectionEvent { get { return _ConnectionEvent; } }

    internal int _StatusCode;
    public int StatusCode { get { return _StatusCode; } }

    internal string _Description;
    public string Description { get { return _Description; } }

  }

  public class HttpDisconnectedEventArgs : EventArgs {
    internal string Charset;
    internal int _StatusCode;
    public int StatusCode { get { return _StatusCode; } }

    internal string _Description;
    public string Description { get { return _Description; } }

  }

  public class HttpEndTransferEventArgs : EventArgs {
    internal string Charset;
    internal int _Direction;
    public int Direction { get { return _Direction; } }

  }

  public class HttpErrorEventArgs : EventArgs {
    internal string Charset;
    internal int _ErrorCode;
    public int ErrorCode { get { return _ErrorCode; } }

    internal string _Description;
    public string Description { get { return _Description; } }

  }

  public class HttpHeaderEventArgs : EventArgs {
    internal string Charset;
    internal string _Field;
    public string Field { get { return _Field; } }
    internal string _Value;
    public string Value { get { return _Value; } }

  }

  public class HttpRedirectEventArgs : EventArgs {
    internal string Charset;
    internal string _Location;
    public string Location { get { return _Location; } }

    /// <summary>
    /// Accept has a setter so that a handler's decision about the redirect lands in _Accept, where
    /// the code that raised the event can read it after the handler returns.
    /// </summary>
    internal bool _Accept;
    public bool Accept { get { return _Accept; } set { _Accept = value; } }

  }

  public class HttpSetCookieEventArgs : EventArgs {
    internal string Charset;
    internal string _Name;
    public string Name { get { return _Name; } }

    internal string _Value;
    public string Value { get { return _Value; } }

    internal string _Expires;
    public string Expires { get { return _Expires; } }

    internal string _Domain;
    public string Domain { get { return _Domain; } }

    internal string _Path;
    public string Path { get { return _Path; } }

    internal bool _Secure;
    public bool Secure { get { return _Secure; } }

  }

  public class HttpStartTransferEventArgs : EventArgs {
    internal string Charset;
    internal int _Direction;
    public int Direction { get { return _Direction; } }

  }

  public class HttpStatusEventArgs : EventArgs {
    internal string Charset;
    internal string _HTTPVersion;
    public string HTTPVersion { get { return _HTTPVersion; } }

    internal int _StatusCode;
    public int StatusCode { get { return _StatusCode; } }

    internal string _Description;
    public string Description { get { return _Description; } }

  }

  public class HttpTransferEventArgs : EventArgs {
    internal string Charset;
    internal int _Direction;
    public int Direction { get { return _Direction; } }

    internal long _BytesTransferred;
    public long BytesTransferred { get { return _BytesTransferred; } }

    internal int _PercentDone;
    public int PercentDone { get { return _PercentDone; } }

    /// <summary>
    /// The getter returns the stored array itself, not a copy, so a handler that changes its
    /// contents also changes the bytes that Text decodes.
    /// </summary>
    internal byte[] _TextB;
    public byte[] TextB { get { return _TextB; } }

    /// <summary>
    /// Decodes TextB with Charset again on every read and caches nothing, so reading Text twice
    /// repeats the work of decoding.
    /// </summary>
    public string Text { 
      get { 
        return FileTransfer.TextCodec.DecodeText(TextB, Charset); 
      }   
    }
  }
}
