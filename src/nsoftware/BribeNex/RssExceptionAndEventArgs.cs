namespace nsoftware.BribeNex {
  #region Imports

  using System;
  using System.Security.Permissions;
  using System.Management;
  using System.Windows.Forms;
  using System.ComponentModel;
  using System.Drawing.Design;
  using System.Runtime;
  using System.Runtime.InteropServices;
  using System.Runtime.Serialization;

  #endregion


  #region EventArg Classes

  /// <summary>
  /// The exception that is thrown when a Rss runtime error occurs.
  /// </summary>
  /// <remarks>
  /// BribeNexException is thrown when a Rss run-time error occurs. 
  /// The Message property explains the reason for the exception.
  /// </remarks>
  [Serializable]
  public class BribeNexRssException : BribeNexException {
    #region Constructors
    /// <exclude/>     
    //basic exception
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public BribeNexRssException() : base() { }

    /// <exclude/>     
    //new exception
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public BribeNexRssException(string msg) : base(msg) { }

    /// <exclude/>     
    //exceptions with inner exceptions
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public BribeNexRssException(string msg, System.Exception e) : base(msg, e) { }

    ///<exclude/>
    // serialized exceptions
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected BribeNexRssException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    #endregion

    #region Methods
    # region GetObjectData
    /// <exclude/>
    [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)] 
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context) { base.GetObjectData(info, context); }
    #endregion

    #endregion

    #region Remap Exceptions
    /// <exclude/>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal BribeNexRssException(FileTransfer.ErrorInfo ex) : base(ex) { }
    #endregion

  }
  /// <summary>
  /// The component fills this after a request completes. Fields are internal so only the assembly
  /// can set them, and handlers see read-only properties.
  /// </summary>
  public class RssConnectedEventArgs : EventArgs {
    #region Constructors
    /// <exclude/>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public RssConnectedEventArgs() : base() {
      Charset = null;
      _StatusCode = 0;
      _Description = null;
    }
    #endregion

    #region Properties

    #region StatusCode
    /// <summary>
    /// It stays 0 until the component assigns a received code, so 0 means no code was set.
    /// </summary>
    internal int _StatusCode;
    /// <summary>
    /// The final status code from the request.
    /// </summary>
    /// <remarks>
    /// This property reports the final status code received by the control. 
    /// </remarks>
    public int StatusCode { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _StatusCode; } }
    #endregion

    #region Description
    internal string _Description;
    /// <summary>
    /// The final status description. 
    /// </summary>
    /// <remarks>
    /// This property reports the final status description received by the control. 
    /// </remarks>
    public string Description { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Description; } }
    #endregion

    /// <summary>
    /// This is the character set the component associates with the event. Nothing public exposes it
    /// here, but the transfer event uses the same field to decode its text.
    /// </summary>
    internal string Charset;
    #endregion

  }
  /// <summary>
  /// This reports each step of a connection, so one request can raise it several times with
  /// different ConnectionEvent values.
  /// </summary>
  public class RssConnectionStatusEventArgs : EventArgs {
    #region Constructors
    /// <exclude/>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public RssConnectionStatusEventArgs() : base() {
      Charset = null;
      _ConnectionEvent = null;
      _StatusCode = 0;
      _Description = null;
    }
    #endregion

    #region Properties

    #region ConnectionEvent
    /// <summary>
    /// The value is one of the EC_ names listed below, held as a string rather than an enum.
    /// Compare by exact text.
    /// </summary>
    internal string _ConnectionEvent;
    /// <summary>
    /// The connection event type.
    /// </summary>
    /// <remarks>
    /// The connection event type. Possible values are EC_BEGIN, EC_SUCCESS, EC_ERROR, EC_REDIRECT, EC_AUTHENTICATING, EC_CONTINUE.
    /// </remarks>
    public string ConnectionEvent { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _ConnectionEvent; } }
    #endregion

    #region StatusCode
    internal int _StatusCode;
    /// <summary>
    /// The final status code from the request.
    /// </summary>
    /// <remarks>
    /// This property reports the final status code received by the control. 
    /// </remarks>
    public int StatusCode { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _StatusCode; } }
    #endregion

    #region Description
    internal string _Description;
    /// <summary>
    /// The final status description. 
    /// </summary>
    /// <remarks>
    /// This property reports the final status description received by the control. 
    /// </remarks>
    public string Description { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Description; } }
    #endregion

    internal string Charset;
    #endregion

  }
  /// <summary>
  /// This carries the code and description in force when the connection closed.
  /// </summary>
  public class RssDisconnectedEventArgs : EventArgs {
    #region Constructors
    /// <exclude/>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public RssDisconnectedEventArgs() : base() {
      Charset = null;
      _StatusCode = 0;
      _Description = null;
    }
    #endregion

    #region Properties

    #region StatusCode
    internal int _StatusCode;
    /// <summary>
    /// The final status code from the request.
    /// </summary>
    /// <remarks>
    /// This property reports the final status code received by the control. 
    /// </remarks>
    public int StatusCode { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _StatusCode; } }
    #endregion

    #region Description
    internal string _Description;
    /// <summary>
    /// The final status description. 
    /// </summary>
    /// <remarks>
    /// This property reports the final status description received by the control. 
    /// </remarks>
    public string Description { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Description; } }
    #endregion

    internal string Charset;
    #endregion

  }
  /// <summary>
  /// Direction uses the same numbering as the start and progress events, so a handler can pair a
  /// start with its end.
  /// </summary>
  public class RssEndTransferEventArgs : EventArgs {
    #region Constructors
    /// <exclude/>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public RssEndTransferEventArgs() : base() {
      Charset = null;
      // The default of 0 reads as Download until the component sets otherwise.
      _Direction = 0;
    }
    #endregion

    #region Properties

    #region Direction
    internal int _Direction;
    /// <summary>
    /// The data direction (0 = Download, 1 = Upload, 2 = Download by REST).
    /// </summary>
    /// <remarks>
    /// Indicates whether this is a data download or data upload. 
    /// </remarks>
    public int Direction { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Direction; } }
    #endregion

    internal string Charset;
    #endregion

  }
  /// <summary>
  /// ErrorCode is documented as nonzero when raised, and 0 appears only before the component fills
  /// it.
  /// </summary>
  public class RssErrorEventArgs : EventArgs {
    #region Constructors
    /// <exclude/>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public RssErrorEventArgs() : base() {
      Charset = null;
      _ErrorCode = 0;
      _Description = null;
    }
    #endregion

    #region Properties

    #region ErrorCode
    internal int _ErrorCode;
    /// <summary>
    /// The error code received from the Rss server.
    /// </summary>
    /// <remarks>
    /// This nonzero code is returned by a Rss server when a problem or error occurs.
    /// </remarks>
    public int ErrorCode { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _ErrorCode; } }
    #endregion

    #region Description
    internal string _Description;
    /// <summary>
    /// The error message received from the Rss server.
    /// </summary>
    /// <remarks>
    /// This is a textual description of the error returned by the Rss server. 
    /// </remarks>
    public string Description { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Description; } }
    #endregion

    internal string Charset;
    #endregion

  }
  /// <summary>
  /// One instance describes a single header line. A response with many headers raises the event
  /// once per line.
  /// </summary>
  public class RssHeaderEventArgs : EventArgs {
    #region Constructors
    /// <exclude/>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public RssHeaderEventArgs() : base() {
      Charset = null;
      _Field = null;
      _Value = null;
    }
    #endregion

    #region Properties

    #region Field
    internal string _Field;
    /// <summary>
    /// The HTTP header field name.
    /// </summary>
    /// <remarks>
    /// The HTTP header field name. 
    /// </remarks>
    public string Field { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Field; } }
    #endregion

    #region Value
    internal string _Value;
    /// <summary>
    /// The HTTP header field value.
    /// </summary>
    /// <remarks>
    /// The HTTP header field value.
    /// </remarks>
    public string Value { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Value; } }
    #endregion

    internal string Charset;
    #endregion

  }
  /// <summary>
  /// This is raised per header field of an outline document, one field and value at a time.
  /// </summary>
  public class RssOPMLHeaderEventArgs : EventArgs {
    #region Constructors
    /// <exclude/>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public RssOPMLHeaderEventArgs() : base() {
      Charset = null;
      _Field = null;
      _Value = null;
    }
    #endregion

    #region Properties

    #region Field
    internal string _Field;
    /// <summary>
    /// The name of the field in an OPML header (for example, title, dateCreated, and dateModified).
    /// </summary>
    /// <remarks>
    /// The name of the field in an OPML header (for example, title, dateCreated, and dateModified). 
    /// </remarks>
    public string Field { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Field; } }
    #endregion

    #region Value
    internal string _Value;
    /// <summary>
    /// The field value.
    /// </summary>
    /// <remarks>
    /// The field value. 
    /// </remarks>
    public string Value { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Value; } }
    #endregion

    internal string Charset;
    #endregion

  }
  /// <summary>
  /// This is raised once per outline element. Optional attributes that are absent remain null from
  /// the constructor.
  /// </summary>
  public class RssOPMLOutlineEventArgs : EventArgs {
    #region Constructors
    /// <exclude/>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public RssOPMLOutlineEventArgs() : base() {
      Charset = null;
      _Level = 0;
      _Text = null;
      _TypeName = null;
      _Title = null;
      _URL = null;
      _XMLURL = null;
      _HTMLURL = null;
      _Created = null;
      _Description = null;
      _OtherAttrs = null;
    }
    #endregion

    #region Properties

    #region Level
    /// <summary>
    /// Level gives the nesting depth, so a handler can rebuild the tree from the order of events
    /// and their levels.
    /// </summary>
    internal int _Level;
    /// <summary>
    /// The level or depth of this outline in the OPML document.
    /// </summary>
    /// <remarks>
    /// The level or depth of this outline in the OPML document. 
    /// </remarks>
    public int Level { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Level; } }
    #endregion

    #region Text
    internal string _Text;
    /// <summary>
    /// The text value in this outline.
    /// </summary>
    /// <remarks>
    /// The text value in this outline. 
    /// </remarks>
    public string Text { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Text; } }
    #endregion

    #region TypeName
    internal string _TypeName;
    /// <summary>
    /// The type name value of this outline.
    /// </summary>
    /// <remarks>
    /// The type name value of this outline. In an RSS formatted document, this is the value of the type attribute.
    /// </remarks>
    public string TypeName { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _TypeName; } }
    #endregion

    #region Title
    internal string _Title;
    /// <summary>
    /// The (optional) title value in this outline.
    /// </summary>
    /// <remarks>
    /// The (optional) title value in this outline. 
    /// </remarks>
    public string Title { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Title; } }
    #endregion

    #region URL
    internal string _URL;
    /// <summary>
    /// The (optional) URL value in this outline.
    /// </summary>
    /// <remarks>
    /// The (optional) URL value in this outline. 
    /// </remarks>
    public string URL { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _URL; } }
    #endregion

    #region XMLURL
    internal string _XMLURL;
    /// <summary>
    /// The (optional) XMLURL value in this outline.
    /// </summary>
    /// <remarks>
    /// The (optional) XMLURL value in this outline. 
    /// </remarks>
    public string XMLURL { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _XMLURL; } }
    #endregion

    #region HTMLURL
    internal string _HTMLURL;
    /// <summary>
    /// The (optional) HTMLURL value in this outline.
    /// </summary>
    /// <remarks>
    /// The (optional) HTMLURL value in this outline. 
    /// </remarks>
    public string HTMLURL { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _HTMLURL; } }
    #endregion

    #region Created
    internal string _Created;
    /// <summary>
    /// The datetime the feed/channel was created.
    /// </summary>
    /// <remarks>
    /// The datetime the feed/channel was created. 
    /// </remarks>
    public string Created { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Created; } }
    #endregion

    #region Description
    internal string _Description;
    /// <summary>
    /// The (optional) Description value in this outline.
    /// </summary>
    /// <remarks>
    /// The (optional) Description value in this outline. In an RSS formatted document, this is the value of the description attribute.
    /// </remarks>
    public string Description { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Description; } }
    #endregion

    #region OtherAttrs
    /// <summary>
    /// Attributes not mapped to the named properties end up here as NAME="VALUE" pairs, with names
    /// in upper case.
    /// </summary>
    internal string _OtherAttrs;
    /// <summary>
    /// A string containing all other attributes of this element concatenated as a series of ALLCAPS(name)="VALUE" pairs.
    /// </summary>
    /// <remarks>
    /// This property contains a string representing all other attributes of this element concatenated as a series of ALLCAPS(name)="VALUE" pairs.
    /// </remarks>
    public string OtherAttrs { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _OtherAttrs; } }
    #endregion

    internal string Charset;
    #endregion

  }
  /// <summary>
  /// This is raised before a redirect is followed, and the handler's answer is read back from
  /// Accept.
  /// </summary>
  public class RssRedirectEventArgs : EventArgs {
    #region Constructors
    /// <exclude/>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public RssRedirectEventArgs() : base() {
      Charset = null;
      _Location = null;
      // Accept starts false, so a redirect is not followed unless a handler sets it to true or the
      // component sets it before raising the event.
      _Accept = false;
    }
    #endregion

    #region Properties

    #region Location
    internal string _Location;
    /// <summary>
    /// The URL of the new location.
    /// </summary>
    /// <remarks>
    /// The URL of the new location.
    /// </remarks>
    public string Location { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Location; } }
    #endregion

    #region Accept
    /// <summary>
    /// This is the only writable property among these event classes. It is how a handler passes a
    /// decision back to the component.
    /// </summary>
    internal bool _Accept;
    /// <summary>
    /// Whether or not to automatically follow the redirection.
    /// </summary>
    /// <remarks>
    /// Set Accept to True to follow the redirection.
    /// </remarks>
    public bool Accept { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Accept; } [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { _Accept = value; } }
    #endregion

    internal string Charset;
    #endregion

  }
  /// <summary>
  /// This is raised once per cookie the server sets. Fields the server omits stay null, and Secure
  /// stays false.
  /// </summary>
  public class RssSetCookieEventArgs : EventArgs {
    #region Constructors
    /// <exclude/>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public RssSetCookieEventArgs() : base() {
      Charset = null;
      _Name = null;
      _Value = null;
      _Expires = null;
      _Domain = null;
      _Path = null;
      _Secure = false;
    }
    #endregion

    #region Properties

    #region Name
    internal string _Name;
    /// <summary>
    /// The name of the cookie.
    /// </summary>
    /// <remarks>
    /// The name [and optionally the value] of the cookie.
    /// </remarks>
    public string Name { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Name; } }
    #endregion

    #region Value
    internal string _Value;
    /// <summary>
    /// The value of the cookie.
    /// </summary>
    /// <remarks>
    /// The name and [optionally] the value of the cookie.
    /// </remarks>
    public string Value { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Value; } }
    #endregion

    #region Expires
    /// <summary>
    /// The date is kept as the raw string, not parsed, so formats depend on the server.
    /// </summary>
    internal string _Expires;
    /// <summary>
    /// The expiration date of the cookie.
    /// </summary>
    /// <remarks>
    /// An optional expiration date of the cookie. If Expires is empty, the cookie is taken to be permanent. If Expires is set but on a past date, the cookie is considered expired and the control will not set the cookie.
    /// </remarks>
    public string Expires { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Expires; } }
    #endregion

    #region Domain
    internal string _Domain;
    /// <summary>
    /// The domain of the cookie.
    /// </summary>
    /// <remarks>
    /// An optional domain of the cookie. Setting this property constrains the cookie to match a portion of the FQDN (fully qualified path name) of the server.
    /// </remarks>
    public string Domain { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Domain; } }
    #endregion

    #region Path
    internal string _Path;
    /// <summary>
    /// An optional path.
    /// </summary>
    /// <remarks>
    /// Optionally constrains the cookie to the portion of the current host machine which contains the path specified.
    /// </remarks>
    public string Path { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Path; } }
    #endregion

    #region Secure
    internal bool _Secure;
    /// <summary>
    /// Whether or not the cookie must be transmitted over a secure (SSL) connection.
    /// </summary>
    /// <remarks>
    /// Whether or not the cookie must be transmitted over a secure (SSL) connection.
    /// </remarks>
    public bool Secure { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Secure; } }
    #endregion

    internal string Charset;
    #endregion

  }
  public class RssStartTransferEventArgs : EventArgs {
    #region Constructors
    /// <exclude/>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public RssStartTransferEventArgs() : base() {
      Charset = null;
      _Direction = 0;
    }
    #endregion

    #region Properties

    #region Direction
    internal int _Direction;
    /// <summary>
    /// The data direction (0 = Download, 1 = Upload, 2 = Download by REST).
    /// </summary>
    /// <remarks>
    /// Indicates whether this is a data download or data upload. 
    /// </remarks>
    public int Direction { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Direction; } }
    #endregion

    internal string Charset;
    #endregion

  }
  /// <summary>
  /// This is raised per status line. After redirects or continues, more than one line can arrive
  /// for one request.
  /// </summary>
  public class RssStatusEventArgs : EventArgs {
    #region Constructors
    /// <exclude/>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public RssStatusEventArgs() : base() {
      Charset = null;
      _HTTPVersion = null;
      _StatusCode = 0;
      _Description = null;
    }
    #endregion

    #region Properties

    #region HTTPVersion
    /// <summary>
    /// The version is kept as text, exactly as received.
    /// </summary>
    internal string _HTTPVersion;
    /// <summary>
    /// The HTTP version received from the Rss server for the current status line.
    /// </summary>
    /// <remarks>
    /// When this event fires a line of HTTP is ready to process. This is the HTTP version received from the server.
    /// </remarks>
    public string HTTPVersion { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _HTTPVersion; } }
    #endregion

    #region StatusCode
    internal int _StatusCode;
    /// <summary>
    /// The status code received from the Rss server for the current status line.
    /// </summary>
    /// <remarks>
    /// When this event fires a line of HTTP is ready to process. This is the status code received from the server.
    /// </remarks>
    public int StatusCode { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _StatusCode; } }
    #endregion

    #region Description
    internal string _Description;
    /// <summary>
    /// The status description received from the Rss server for the current status line.
    /// </summary>
    /// <remarks>
    /// When this event fires a line of HTTP is ready to process. This is the status description received from the server.
    /// </remarks>
    public string Description { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Description; } }
    #endregion

    internal string Charset;
    #endregion

  }
  /// <summary>
  /// This is raised repeatedly during a transfer. Each instance carries the running totals and the
  /// bytes for that step.
  /// </summary>
  public class RssTransferEventArgs : EventArgs {
    #region Constructors
    /// <exclude/>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public RssTransferEventArgs() : base() {
      Charset = null;
      _Direction = 0;
      _BytesTransferred = 0;
      _PercentDone = 0;
      _TextB = null;
    }
    #endregion

    #region Properties

    #region Direction
    internal int _Direction;
    /// <summary>
    /// The data direction (0 = Download, 1 = Upload, 2 = Download by REST).
    /// </summary>
    /// <remarks>
    /// This property reports whether the data is being uploaded or downloaded.
    /// </remarks>
    public int Direction { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Direction; } }
    #endregion

    #region BytesTransferred
    /// <summary>
    /// The count is a long so totals above 2,147,483,647 bytes do not overflow. It is cumulative
    /// for the whole transmission, not for this chunk.
    /// </summary>
    internal long _BytesTransferred;
    /// <summary>
    /// The total number of bytes transferred by the control for the entire transmission.
    /// </summary>
    /// <remarks>
    /// This property indicates the total number of bytes that have been transferred by the control for the entire transmission.
    /// </remarks>
    public long BytesTransferred { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _BytesTransferred; } }
    #endregion

    #region PercentDone
    /// <summary>
    /// This is a whole number percent. If nothing sets it, it remains 0.
    /// </summary>
    internal int _PercentDone;
    /// <summary>
    /// The percent of the transfer that is complete.
    /// </summary>
    /// <remarks>
    /// This property indicates the percent of the transfer that is complete. 
    /// </remarks>
    public int PercentDone { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _PercentDone; } }
    #endregion

    #region Text
    /// <summary>
    /// The text of the transfer.
    /// </summary>
    /// <remarks>
    /// This is the text of the transfer. 
    /// </remarks>
    public string Text { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return FileTransfer.TextCodec.DecodeText(TextB, Charset); } }
    #endregion

    #region TextB
    /// <summary>
    /// These are the raw bytes of this step. Text decodes them again with Charset on every read, so
    /// hold the string if it is read often.
    /// </summary>
    internal byte[] _TextB;
    /// <summary>
    /// The text of the transfer.
    /// </summary>
    /// <remarks>
    /// This is the text of the transmission.
    /// </remarks>
    public byte[] TextB { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _TextB; } }
    #endregion

    /// <summary>
    /// Text depends on this value. Changing it before reading Text changes how the same bytes are
    /// decoded.
    /// </summary>
    internal string Charset;
    #endregion

  }
  #endregion

}
