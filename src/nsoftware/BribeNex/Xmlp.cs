/*
 * Wraps a FileTransfer.MarkupScanner in a Windows Forms component and forwards every public method
 * and property to the instance held in m. It rethrows each ProtocolException as BribeNexException
 * or BribeNexXmlpException. The component hands itself to the MarkupScanner constructor as its
 * ContentHandler, and the public Fire* methods turn the calls they receive into .NET events. Each
 * Fire* method builds an args object stamped with the charset from m and raises the event inline
 * or marshaled through InvokeThrough. Any exception a handler throws goes to OnError and then to
 * m.ReportError. The data object is shared by all Fire* methods as the lock held while waiting for
 * a marshaled handler. License state is settled in the constructor, or else registered lazily by
 * the first public method call using whatever runtimeKey holds at that moment.
 */
using System;
using System.ComponentModel;
using nsoftware.BribeNex;
using FileTransfer;
namespace nsoftware.BribeNex {
/// <summary>
///   The Xmlp class is used to break a single XML document into its constituent tags and characters.
/// </summary>
[LicenseProvider(typeof(XmlpExtraValues))]
[DefaultEvent("OnStartPrefixMapping")]
public class Xmlp : Component, FileTransfer.ContentHandler {
  //private
  FileTransfer.MarkupScanner m;
  /// <summary>
  /// Lock object shared by every Fire* method while it waits for a handler marshaled through
  /// InvokeThrough; it is also passed to the MarkupScanner constructor, so it must exist before m
  /// is created.
  /// </summary>
  private object data;
  /// <summary>
  /// Holds the key from the rtk constructor argument, the RuntimeLicense setter or the saved-key
  /// lookup in the getter; it is the value the first public call registers when hasLicenseKeys is
  /// still false.
  /// </summary>
  private String runtimeKey;
  /// <summary>
  /// Once true, no method registers the key again, so registration happens at most once per
  /// instance.
  /// </summary>
  private bool hasLicenseKeys = false;
  /// <summary>
  /// Set only on the LicenseManager path of the constructor; released and cleared in dispose.
  /// </summary>
  private License license;

  /// <include file='docs.xml' path='docs/ctor_short[@name="ctor()"]/*' />
  public Xmlp() : this(null, null) {
  }

  /// <include file='docs.xml' path='docs/ctor_short[@name="ctor(System.String)"]/*' />
  public Xmlp(String rtk) : this(null, rtk) {
  }

  /// <include file='docs.xml' path='docs/ctor_short[@name="ctor(System.ComponentModel.IContainer)"]/*' />
  public Xmlp(IContainer container) : this(container, null) {
  }

  /// <include file='docs.xml' path='docs/ctor_short[@name="ctor(System.ComponentModel.IContainer,System.String)"]/*' />
  public Xmlp(IContainer container, string rtk) {
    hasLicenseKeys = false;
    // Adding the component to a container lets the container dispose it together with its other
    // components.
    if (container != null)
      container.Add(this);
    // A ProtocolException during setup is caught here and construction goes on to the license
    // checks below.
    try {
      data = new object();
    m = new FileTransfer.MarkupScanner(this, data);
      // These three settings give BuildDOM, FlushOnEOL and Validate their starting value of true,
      // matching the DefaultValue attributes on those properties.
      this.m.SetParsingDocument(true);
      this.m.SetNormalize(true);
      this.m.SetValidateStructure(true);
      // The same call the XPath setter makes, here with an empty string.
      this.m.EnsureFrame("");
    } catch (FileTransfer.ProtocolException) {
    }
    // Three license paths: the engine already reports a license, a runtime key was passed in, or
    // the design-time LicenseManager lookup runs; only the last leaves hasLicenseKeys false.
    if (FileTransfer.IEngineAccess.IsLicensed()) {
      hasLicenseKeys = true;
    } else {
      // A key passed to the constructor is kept in runtimeKey and registered at once, so no later
      // method needs to register it.
      if (rtk != null) {
        this.runtimeKey = rtk;
        // The key is registered under identifier 54 together with this type; every lazy
        // registration further down uses the same identifier.
        LicenseStore.SetKey(54, typeof(Xmlp), rtk);
        hasLicenseKeys = true;
      } else {
        // LicenseManager.Validate throws LicenseException when no license can be granted, so
        // construction fails here. On success hasLicenseKeys stays false, and the first public
        // method registers runtimeKey, which may still be null at that point.
        license = LicenseManager.Validate(typeof(Xmlp), this);
      }
    }
  }

  /// <summary>
  /// Releases the license first, then m; it is called only from the Dispose override, before the
  /// base class disposes.
  /// </summary>
  private void dispose(bool disposing)
  {
    if (license != null) {
      license.Dispose();
      // Clearing the field makes a second dispose skip the license.
      license = null;
    }
    if (m != null) {
      m.Dispose();
    }
  }

  /// <summary>
  ///   Runtime license key (derived automatically from the development license).
  /// </summary>
  [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [DefaultValue("")]
  [Description("Runtime license key (derived automatically from the development license).")]
  [Category("XMLp")]
  public string RuntimeLicense {
    get {
      // Null and empty both count as no key, and only then does the getter try the saved key.
      if(this.runtimeKey == null || this.runtimeKey.Length <= 0) {
        int setting=0;
        // Any exception from the lookup is swallowed and leaves runtimeKey unchanged. A key that
        // is found is cached in runtimeKey, so later reads skip the lookup.
        try{this.runtimeKey = LicenseStore.GetSavedKey(54, typeof(Xmlp), ref setting);} catch (Exception) {}
        // Callers never see null: a missing key reads as an empty string.
        return this.runtimeKey == null ? "" : this.runtimeKey;
      }
      else return this.runtimeKey;
    }
    set {
      // Null or empty assignments are ignored and keep the previous key, so the only way to clear
      // the key is the fixed value checked below.
      if(value!=null && value.Length > 0)
        this.runtimeKey = value;
      // Assigning this one value first stores it and then resets runtimeKey to null, so the next
      // read goes back to the saved-key lookup.
      if(value == "N3T23BDREZ5B6W2T")
        this.runtimeKey = null;
    }
  }

  /// <summary>
  /// The finally block makes Component's own disposal run even when releasing the license or m
  /// throws.
  /// </summary>
  protected override void Dispose(bool disposing) {
    try {
      dispose(disposing);
    } finally {
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Hidden from IntelliSense and the property grid; it serves only as the editor attached to
  /// About.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  [Browsable(false)]
  class AboutXmlpTypeEditor : System.Drawing.Design.UITypeEditor {
    public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) {
        // None means the property grid shows no drop-down or dialog button for About.
        return System.Drawing.Design.UITypeEditorEditStyle.None;
      }
  }

  /// <summary>
  /// ParenthesizePropertyName shows the name in parentheses, which sorts About to the top of the
  /// grid.
  /// </summary>
  [Editor(typeof(AboutXmlpTypeEditor), typeof(System.Drawing.Design.UITypeEditor)),ParenthesizePropertyName(true),
   DefaultValue("IP*Works! V9 - www.nsoftware.com"),Description("Information about the component. Click to visit the product web page."),]
  public string About {
    // Always returns the component name, whatever was assigned.
    get { return "Xmlp"; }
    // The empty setter lets the designer treat About as writable; every assigned value is
    // discarded.
    set {  }
  }

  //events
  public delegate void OnCharactersHandler(object sender, XmlpCharactersEventArgs e); 
  /// <summary>
  ///   Fired for plain text segments of the input stream.
  /// </summary>
  [Description("Fired for plain text segments of the input stream.")]
  public event OnCharactersHandler OnCharacters;

  public delegate void OnCommentHandler(object sender, XmlpCommentEventArgs e); 
  /// <summary>
  ///   Fired when a comment section is encountered.
  /// </summary>
  [Description("Fired when a comment section is encountered.")]
  public event OnCommentHandler OnComment;

  public delegate void OnEndElementHandler(object sender, XmlpEndElementEventArgs e); 
  /// <summary>
  ///   Fired when an end-element tag is encountered.
  /// </summary>
  [Description("Fired when an end-element tag is encountered.")]
  public event OnEndElementHandler OnEndElement;

  public delegate void OnEndPrefixMappingHandler(object sender, XmlpEndPrefixMappingEventArgs e); 
  /// <summary>
  ///   Fired when leaving the scope of a namespace declaration.
  /// </summary>
  [Description("Fired when leaving the scope of a namespace declaration.")]
  public event OnEndPrefixMappingHandler OnEndPrefixMapping;

  public delegate void OnErrorHandler(object sender, XmlpErrorEventArgs e); 
  /// <summary>
  ///   Information about errors during data delivery.
  /// </summary>
  [Description("Information about errors during data delivery.")]
  public event OnErrorHandler OnError;

  public delegate void OnEvalEntityHandler(object sender, XmlpEvalEntityEventArgs e); 
  /// <summary>
  ///   Fired every time an entity needs to be evaluated.
  /// </summary>
  [Description("Fired every time an entity needs to be evaluated.")]
  public event OnEvalEntityHandler OnEvalEntity;

  public delegate void OnIgnorableWhitespaceHandler(object sender, XmlpIgnorableWhitespaceEventArgs e); 
  /// <summary>
  ///   Fired when a section of ignorable whitespace is encountered.
  /// </summary>
  [Description("Fired when a section of ignorable whitespace is encountered.")]
  public event OnIgnorableWhitespaceHandler OnIgnorableWhitespace;

  public delegate void OnMetaHandler(object sender, XmlpMetaEventArgs e); 
  /// <summary>
  ///   Fired when a meta section is encountered.
  /// </summary>
  [Description("Fired when a meta section is encountered.")]
  public event OnMetaHandler OnMeta;

  public delegate void OnPIHandler(object sender, XmlpPIEventArgs e); 
  /// <summary>
  ///   Fired when a processing instruction section is encountered.
  /// </summary>
  [Description("Fired when a processing instruction section is encountered.")]
  public event OnPIHandler OnPI;

  public delegate void OnSpecialSectionHandler(object sender, XmlpSpecialSectionEventArgs e); 
  /// <summary>
  ///   Fired when a special section is encountered.
  /// </summary>
  [Description("Fired when a special section is encountered.")]
  public event OnSpecialSectionHandler OnSpecialSection;

  public delegate void OnStartElementHandler(object sender, XmlpStartElementEventArgs e); 
  /// <summary>
  ///   Fired when a begin-element tag is encountered in the document.
  /// </summary>
  [Description("Fired when a begin-element tag is encountered in the document.")]
  public event OnStartElementHandler OnStartElement;

  public delegate void OnStartPrefixMappingHandler(object sender, XmlpStartPrefixMappingEventArgs e); 
  /// <summary>
  ///   Fired when entering the scope of a namespace declaration.
  /// </summary>
  [Description("Fired when entering the scope of a namespace declaration.")]
  public event OnStartPrefixMappingHandler OnStartPrefixMapping;



  /// <summary>
  /// Null by default, in which case every Fire* method calls its handler on the calling thread.
  /// </summary>
  private System.Windows.Forms.Control _invokeControl;
  /// <summary>
  /// DefaultValue(null) keeps the designer from serializing this property while no control is
  /// chosen.
  /// </summary>
  [DefaultValue(null)]
  [Description("If set to a valid Control, all event calls are synchronized through it.")]
  [Browsable(true)]
  public  System.Windows.Forms.Control InvokeThrough
  {
    get {
     return _invokeControl;
    }
    set {
      // Each Fire* call reads this field afresh, so a change takes effect from the next event on.
      _invokeControl = value;
    }
  }

  /// <summary>
  ///   Gets or sets an object that can be used to synchronize access to this component.
  /// </summary>
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  [Description("Gets or sets an object that can be used to synchronize access to this component.")]
  public  object SyncRoot {
    // The getter goes through the IEngineAccess interface while the setter calls m directly; the
    // component keeps no copy of the sync root itself.
    get { return ((FileTransfer.IEngineAccess)m).getSyncRoot();}
    set { m.setSyncRoot(value);}
  }

  /// <summary>
  ///   Used internally to fire the OnCharacters event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireCharacters(byte[] text) {    if (OnCharacters != null) {
      // Reached only when a handler is attached, so events with no subscriber cost just the null
      // check. The bytes are passed on as given, with the charset reported by m stored beside
      // them.
      XmlpCharactersEventArgs args = new XmlpCharactersEventArgs();
      args.Charset = ((FileTransfer.IEngineAccess)m).getCharset();
      args._TextB = text;
      try {
        // Marshaling happens only when a control is set and the current thread is not that
        // control's thread; in every other case the handler runs inline below.
        if (_invokeControl != null && _invokeControl.InvokeRequired) {
          // The lock on data is held for the whole wait, so another thread needing to marshal any
          // event through a Fire* method blocks until this handler completes.
          lock (data) {
          // BeginInvoke queues the handler on the control's thread and returns at once, which is
          // why the loop below waits for completion.
          IAsyncResult ar = _invokeControl.BeginInvoke(OnCharacters, new object[] { this, args });
          // Checks IsCompleted after each call to NetworkHelpers.WaitMonitor(data, 10) and leaves
          // only when the handler has finished.
          while (!ar.IsCompleted) {
            NetworkHelpers.WaitMonitor(data, 10);
          }
          // EndInvoke completes the asynchronous call started by BeginInvoke above.
          _invokeControl.EndInvoke(ar);
          }
        } else {
          OnCharacters(this, args);
        }
      }
      catch (Exception ex) {
        // Any exception from a handler, whatever its type, is wrapped with code -1 and a message
        // prefixed with "During event: "; a handler throwing with message "bad" yields the text
        // "During event: bad".
        FileTransfer.ProtocolException pex = new FileTransfer.ProtocolException(ex, -1, "During event: " + ex.Message);
        if (OnError != null) {
          // OnError is raised first, when it has subscribers, and m then receives the same
          // exception through ReportError, so the failure is reported both ways.
          FireError(pex.GetErrorCode(), pex.GetMessageText());
        }
        m.ReportError(pex);
      }
    }
  }

  /// <summary>
  ///   Used internally to fire the OnComment event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireComment(string text) {    if (OnComment != null) {
      // Same dispatch and error path as FireCharacters, but the text arrives as a string instead
      // of bytes.
      XmlpCommentEventArgs args = new XmlpCommentEventArgs();
      args.Charset = ((FileTransfer.IEngineAccess)m).getCharset();
      args._Text = text;
      try {
        if (_invokeControl != null && _invokeControl.InvokeRequired) {
          lock (data) {
          IAsyncResult ar = _invokeControl.BeginInvoke(OnComment, new object[] { this, args });
          while (!ar.IsCompleted) {
            NetworkHelpers.WaitMonitor(data, 10);
          }
          _invokeControl.EndInvoke(ar);
          }
        } else {
          OnComment(this, args);
        }
      }
      catch (Exception ex) {
        FileTransfer.ProtocolException pex = new FileTransfer.ProtocolException(ex, -1, "During event: " + ex.Message);
        if (OnError != null) {
          FireError(pex.GetErrorCode(), pex.GetMessageText());
        }
        m.ReportError(pex);
      }
    }
  }

  /// <summary>
  ///   Used internally to fire the OnEndElement event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireEndElement(string nameSpace, string element, string QName, bool isEmpty) {    if (OnEndElement != null) {
      // Start and end elements carry the same four values; isEmpty is passed through exactly as
      // given.
      XmlpEndElementEventArgs args = new XmlpEndElementEventArgs();
      args.Charset = ((FileTransfer.IEngineAccess)m).getCharset();
      args._Namespace = nameSpace;
      args._Element = element;
      args._QName = QName;
      args._IsEmpty = isEmpty;
      try {
        if (_invokeControl != null && _invokeControl.InvokeRequired) {
          lock (data) {
          IAsyncResult ar = _invokeControl.BeginInvoke(OnEndElement, new object[] { this, args });
          while (!ar.IsCompleted) {
            NetworkHelpers.WaitMonitor(data, 10);
          }
          _invokeControl.EndInvoke(ar);
          }
        } else {
          OnEndElement(this, args);
        }
      }
      catch (Exception ex) {
        FileTransfer.ProtocolException pex = new FileTransfer.ProtocolException(ex, -1, "During event: " + ex.Message);
        if (OnError != null) {
          FireError(pex.GetErrorCode(), pex.GetMessageText());
        }
        m.ReportError(pex);
      }
    }
  }

  /// <summary>
  ///   Used internally to fire the OnEndPrefixMapping event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireEndPrefixMapping(string prefix) {    if (OnEndPrefixMapping != null) {
      // Only the prefix is carried; the matching start event also carries the URI.
      XmlpEndPrefixMappingEventArgs args = new XmlpEndPrefixMappingEventArgs();
      args.Charset = ((FileTransfer.IEngineAccess)m).getCharset();
      args._Prefix = prefix;
      try {
        if (_invokeControl != null && _invokeControl.InvokeRequired) {
          lock (data) {
          IAsyncResult ar = _invokeControl.BeginInvoke(OnEndPrefixMapping, new object[] { this, args });
          while (!ar.IsCompleted) {
            NetworkHelpers.WaitMonitor(data, 10);
          }
          _invokeControl.EndInvoke(ar);
          }
        } else {
          OnEndPrefixMapping(this, args);
        }
      }
      catch (Exception ex) {
        FileTransfer.ProtocolException pex = new FileTransfer.ProtocolException(ex, -1, "During event: " + ex.Message);
        if (OnError != null) {
          FireError(pex.GetErrorCode(), pex.GetMessageText());
        }
        m.ReportError(pex);
      }
    }
  }

  /// <summary>
  ///   Used internally to fire the OnError event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireError(int errorCode, string description) {    if (OnError != null) {
      // The error code and description are passed through unchanged, including the -1 code built
      // by the other Fire* methods.
      XmlpErrorEventArgs args = new XmlpErrorEventArgs();
      args.Charset = ((FileTransfer.IEngineAccess)m).getCharset();
      args._ErrorCode = errorCode;
      args._Description = description;
      try {
        if (_invokeControl != null && _invokeControl.InvokeRequired) {
          lock (data) {
          IAsyncResult ar = _invokeControl.BeginInvoke(OnError, new object[] { this, args });
          while (!ar.IsCompleted) {
            NetworkHelpers.WaitMonitor(data, 10);
          }
          _invokeControl.EndInvoke(ar);
          }
        } else {
          OnError(this, args);
        }
      }
      catch (Exception ex) {
        // A throwing OnError handler is not routed back into OnError, which would recurse; the
        // wrapped exception goes only to m.ReportError.
        FileTransfer.ProtocolException pex = new FileTransfer.ProtocolException(ex, -1, "During event: " + ex.Message);
        m.ReportError(pex);
      }
    }
  }

  /// <summary>
  ///   Used internally to fire the OnEvalEntity event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireEvalEntity(string entity, string[] value) {    if (OnEvalEntity != null) {
      // value is an in/out slot. value[0] is copied into the args, and whatever the handler leaves
      // in Value is written back. value must be non-null with at least one element, or the
      // exception is thrown here, before the try, and reaches the caller.
      XmlpEvalEntityEventArgs args = new XmlpEvalEntityEventArgs();
      args.Charset = ((FileTransfer.IEngineAccess)m).getCharset();
      args._Entity = entity;
      args._Value = value[0];
      try {
        if (_invokeControl != null && _invokeControl.InvokeRequired) {
          lock (data) {
          IAsyncResult ar = _invokeControl.BeginInvoke(OnEvalEntity, new object[] { this, args });
          while (!ar.IsCompleted) {
            NetworkHelpers.WaitMonitor(data, 10);
          }
          _invokeControl.EndInvoke(ar);
          }
        } else {
          OnEvalEntity(this, args);
        }
      }
      catch (Exception ex) {
        FileTransfer.ProtocolException pex = new FileTransfer.ProtocolException(ex, -1, "During event: " + ex.Message);
        if (OnError != null) {
          FireError(pex.GetErrorCode(), pex.GetMessageText());
        }
        m.ReportError(pex);
      }
      // Runs after the try/catch, so the write-back happens even when the handler threw. For
      // example, entity "x" with value[0] equal to "" and a handler that sets Value to "y" leaves
      // value[0] as "y". With no subscriber the whole method is skipped and value[0] keeps its
      // value.
      value[0] = args._Value;
    }
  }

  /// <summary>
  ///   Used internally to fire the OnIgnorableWhitespace event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireIgnorableWhitespace(string text) {    if (OnIgnorableWhitespace != null) {
      XmlpIgnorableWhitespaceEventArgs args = new XmlpIgnorableWhitespaceEventArgs();
      args.Charset = ((FileTransfer.IEngineAccess)m).getCharset();
      args._Text = text;
      try {
        if (_invokeControl != null && _invokeControl.InvokeRequired) {
          lock (data) {
          IAsyncResult ar = _invokeControl.BeginInvoke(OnIgnorableWhitespace, new object[] { this, args });
          while (!ar.IsCompleted) {
            NetworkHelpers.WaitMonitor(data, 10);
          }
          _invokeControl.EndInvoke(ar);
          }
        } else {
          OnIgnorableWhitespace(this, args);
        }
      }
      catch (Exception ex) {
        FileTransfer.ProtocolException pex = new FileTransfer.ProtocolException(ex, -1, "During event: " + ex.Message);
        if (OnError != null) {
          FireError(pex.GetErrorCode(), pex.GetMessageText());
        }
        m.ReportError(pex);
      }
    }
  }

  /// <summary>
  ///   Used internally to fire the OnMeta event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireMeta(string text) {    if (OnMeta != null) {
      // Same dispatch and error path as FireComment, with the text passed through unchanged.
      XmlpMetaEventArgs args = new XmlpMetaEventArgs();
      args.Charset = ((FileTransfer.IEngineAccess)m).getCharset();
      args._Text = text;
      try {
        if (_invokeControl != null && _invokeControl.InvokeRequired) {
          lock (data) {
          IAsyncResult ar = _invokeControl.BeginInvoke(OnMeta, new object[] { this, args });
          while (!ar.IsCompleted) {
            NetworkHelpers.WaitMonitor(data, 10);
          }
          _invokeControl.EndInvoke(ar);
          }
        } else {
          OnMeta(this, args);
        }
      }
      catch (Exception ex) {
        FileTransfer.ProtocolException pex = new FileTransfer.ProtocolException(ex, -1, "During event: " + ex.Message);
        if (OnError != null) {
          FireError(pex.GetErrorCode(), pex.GetMessageText());
        }
        m.ReportError(pex);
      }
    }
  }

  /// <summary>
  ///   Used internally to fire the OnPI event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FirePI(string text) {    if (OnPI != null) {
      XmlpPIEventArgs args = new XmlpPIEventArgs();
      args.Charset = ((FileTransfer.IEngineAccess)m).getCharset();
      args._Text = text;
      try {
        if (_invokeControl != null && _invokeControl.InvokeRequired) {
          lock (data) {
          IAsyncResult ar = _invokeControl.BeginInvoke(OnPI, new object[] { this, args });
          while (!ar.IsCompleted) {
            NetworkHelpers.WaitMonitor(data, 10);
          }
          _invokeControl.EndInvoke(ar);
          }
        } else {
          OnPI(this, args);
        }
      }
      catch (Exception ex) {
        FileTransfer.ProtocolException pex = new FileTransfer.ProtocolException(ex, -1, "During event: " + ex.Message);
        if (OnError != null) {
          FireError(pex.GetErrorCode(), pex.GetMessageText());
        }
        m.ReportError(pex);
      }
    }
  }

  /// <summary>
  ///   Used internally to fire the OnSpecialSection event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireSpecialSection(string sectionId, string text) {    if (OnSpecialSection != null) {
      // sectionId and text are passed to the handler as given; nothing here interprets the section
      // identifier.
      XmlpSpecialSectionEventArgs args = new XmlpSpecialSectionEventArgs();
      args.Charset = ((FileTransfer.IEngineAccess)m).getCharset();
      args._SectionId = sectionId;
      args._Text = text;
      try {
        if (_invokeControl != null && _invokeControl.InvokeRequired) {
          lock (data) {
          IAsyncResult ar = _invokeControl.BeginInvoke(OnSpecialSection, new object[] { this, args });
          while (!ar.IsCompleted) {
            NetworkHelpers.WaitMonitor(data, 10);
          }
          _invokeControl.EndInvoke(ar);
          }
        } else {
          OnSpecialSection(this, args);
        }
      }
      catch (Exception ex) {
        FileTransfer.ProtocolException pex = new FileTransfer.ProtocolException(ex, -1, "During event: " + ex.Message);
        if (OnError != null) {
          FireError(pex.GetErrorCode(), pex.GetMessageText());
        }
        m.ReportError(pex);
      }
    }
  }

  /// <summary>
  ///   Used internally to fire the OnStartElement event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireStartElement(string nameSpace, string element, string QName, bool isEmpty) {    if (OnStartElement != null) {
      // Mirrors FireEndElement field for field, so handlers can match start and end events by the
      // same values.
      XmlpStartElementEventArgs args = new XmlpStartElementEventArgs();
      args.Charset = ((FileTransfer.IEngineAccess)m).getCharset();
      args._Namespace = nameSpace;
      args._Element = element;
      args._QName = QName;
      args._IsEmpty = isEmpty;
      try {
        if (_invokeControl != null && _invokeControl.InvokeRequired) {
          lock (data) {
          IAsyncResult ar = _invokeControl.BeginInvoke(OnStartElement, new object[] { this, args });
          while (!ar.IsCompleted) {
            NetworkHelpers.WaitMonitor(data, 10);
          }
          _invokeControl.EndInvoke(ar);
          }
        } else {
          OnStartElement(this, args);
        }
      }
      catch (Exception ex) {
        FileTransfer.ProtocolException pex = new FileTransfer.ProtocolException(ex, -1, "During event: " + ex.Message);
        if (OnError != null) {
          FireError(pex.GetErrorCode(), pex.GetMessageText());
        }
        m.ReportError(pex);
      }
    }
  }

  /// <summary>
  ///   Used internally to fire the OnStartPrefixMapping event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public void FireStartPrefixMapping(string prefix, string URI) {    if (OnStartPrefixMapping != null) {
      // Carries both prefix and URI, while the end-mapping event carries the prefix alone.
      XmlpStartPrefixMappingEventArgs args = new XmlpStartPrefixMappingEventArgs();
      args.Charset = ((FileTransfer.IEngineAccess)m).getCharset();
      args._Prefix = prefix;
      args._URI = URI;
      try {
        if (_invokeControl != null && _invokeControl.InvokeRequired) {
          lock (data) {
          IAsyncResult ar = _invokeControl.BeginInvoke(OnStartPrefixMapping, new object[] { this, args });
          while (!ar.IsCompleted) {
            NetworkHelpers.WaitMonitor(data, 10);
          }
          _invokeControl.EndInvoke(ar);
          }
        } else {
          OnStartPrefixMapping(this, args);
        }
      }
      catch (Exception ex) {
        FileTransfer.ProtocolException pex = new FileTransfer.ProtocolException(ex, -1, "During event: " + ex.Message);
        if (OnError != null) {
          FireError(pex.GetErrorCode(), pex.GetMessageText());
        }
        m.ReportError(pex);
      }
    }
  }

  /// <summary>
  ///   Collection of namespaces in the current namespace stack.
  /// </summary>
  [Category("XMLp")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Browsable(false)]
  [Description("Collection of namespaces in the current namespace stack.")]
  public XMLNamespaceList Namespaces
  {
    get {
      try {
        // Each read wraps m.GetAttributes() in a new XMLNamespaceList, so every access returns a
        // fresh object. Like the other two collection getters, it rethrows errors as
        // BribeNexException rather than BribeNexXmlpException.
        return new XMLNamespaceList(m.GetAttributes(), true);
      } catch (FileTransfer.ProtocolException e) {
        throw new BribeNexException(e);
      }
    }
  }

  /// <summary>
  ///   A collection of attributes of the current element.
  /// </summary>
  [Category("XMLp")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Browsable(false)]
  [Description("A collection of attributes of the current element.")]
  public XMLAttributeList XAttributes
  {
    get {
      try {
        // A new XMLAttributeList is built from m.GetCurrentEntries() on every read.
        return new XMLAttributeList(m.GetCurrentEntries(), true);
      } catch (FileTransfer.ProtocolException e) {
        throw new BribeNexException(e);
      }
    }
  }

  /// <summary>
  ///   Collection of child elements of the current element.
  /// </summary>
  [Category("XMLp")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
  [Browsable(false)]
  [Description("Collection of child elements of the current element.")]
  public XMLElementList XChildren
  {
    get {
      try {
        // A new XMLElementList is built from m.GetParentEntries() on every read.
        return new XMLElementList(m.GetParentEntries(), true);
      } catch (FileTransfer.ProtocolException e) {
        throw new BribeNexException(e);
      }
    }
  }

  /// <summary>
  ///   When True, an internal object model of the XML document is created.
  /// </summary>
  [Category("XMLp")]
  [DefaultValue(true)]
  [Browsable(true)]
  [Description("When True, an internal object model of the XML document is created.")]
  public bool BuildDOM
  {
    get {
      try {
        // Backed by the parsing-document flag of m, which the constructor sets to true.
        return m.IsParsingDocument();
      } catch (FileTransfer.ProtocolException e) {
        throw new BribeNexXmlpException(e);
      }
    }
    set {
      try {
        m.SetParsingDocument(value);
      } catch (FileTransfer.ProtocolException e) {
        throw new BribeNexXmlpException(e);
      }
    }
  }

  /// <summary>
  ///   Extra characters for the parser to consider as name characters.
  /// </summary>
  [Category("XMLp")]
  [DefaultValue("")]
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("Extra characters for the parser to consider as name characters.")]
  public String ExtraNameChars
  {
    get {
      try {
        // Reading calls m.GetExtraNameChars, while writing passes the value to m.AppendNameChars.
        return m.GetExtraNameChars();
      } catch (FileTransfer.ProtocolException e) {
        throw new BribeNexXmlpException(e);
      }
    }
    set {
      try {
        m.AppendNameChars(value);
      } catch (FileTransfer.ProtocolException e) {
        throw new BribeNexXmlpException(e);
      }
    }
  }

  /// <summary>
  ///   Extra characters for the parser to consider as white space.
  /// </summary>
  [Category("XMLp")]
  [DefaultValue("")]
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("Extra characters for the parser to consider as white space.")]
  public String ExtraSpaceChars
  {
    get {
      try {
        // Reading calls m.GetWhitespaceChars, while writing passes the value to
        // m.AppendWhitespaceChars.
        return m.GetWhitespaceChars();
      } catch (FileTransfer.ProtocolException e) {
        throw new BribeNexXmlpException(e);
      }
    }
    set {
      try {
        m.AppendWhitespaceChars(value);
      } catch (FileTransfer.ProtocolException e) {
        throw new BribeNexXmlpException(e);
      }
    }
  }

  /// <summary>
  ///   If set, the parser flushes its text buffer after every line of text.
  /// </summary>
  [Category("XMLp")]
  [DefaultValue(true)]
  [Browsable(true)]
  [Description("If set, the parser flushes its text buffer after every line of text.")]
  public bool FlushOnEOL
  {
    get {
      try {
        // Backed by the normalize setting of m, which the constructor turns on.
        return m.GetNormalize();
      } catch (FileTransfer.ProtocolException e) {
        throw new BribeNexXmlpException(e);
      }
    }
    set {
      try {
        m.SetNormalize(value);
      } catch (FileTransfer.ProtocolException e) {
        throw new BribeNexXmlpException(e);
      }
    }
  }

  /// <summary>
  ///   Current offset of the document being parsed.
  /// </summary>
  [Category("XMLp")]
  [DefaultValue(0)]
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("Current offset of the document being parsed.")]
  [ReadOnly(true)]
  public int Offset
  {
    get {
      try {
        // Read-only; the value is the character count m reports at the moment of the read.
        return m.GetCharCount();
      } catch (FileTransfer.ProtocolException e) {
        throw new BribeNexXmlpException(e);
      }
    }
  }

  /// <summary>
  ///   When True, the parser checks that the document consists of well-formed XML.
  /// </summary>
  [Category("XMLp")]
  [DefaultValue(true)]
  [Browsable(true)]
  [Description("When True, the parser checks that the document consists of well-formed XML.")]
  public bool Validate
  {
    get {
      try {
        // Backed by the structure-validation flag of m, which the constructor turns on.
        return m.GetValidateStructure();
      } catch (FileTransfer.ProtocolException e) {
        throw new BribeNexXmlpException(e);
      }
    }
    set {
      try {
        m.SetValidateStructure(value);
      } catch (FileTransfer.ProtocolException e) {
        throw new BribeNexXmlpException(e);
      }
    }
  }

  /// <summary>
  ///   The name of the current element.
  /// </summary>
  [Category("XPath")]
  [DefaultValue("")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("The name of the current element.")]
  [ReadOnly(true)]
  public String XElement
  {
    get {
      try {
        // This getter and the XNamespace, XParent, XPrefix, XSubTree and XText getters below ask m
        // again on every read; nothing is cached in this class.
        return m.GetFrameName();
      } catch (FileTransfer.ProtocolException e) {
        throw new BribeNexXmlpException(e);
      }
    }
  }

  /// <summary>
  ///   The namespace of the current element.
  /// </summary>
  [Category("XPath")]
  [DefaultValue("")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("The namespace of the current element.")]
  [ReadOnly(true)]
  public String XNamespace
  {
    get {
      try {
        return m.GetFrameKind();
      } catch (FileTransfer.ProtocolException e) {
        throw new BribeNexXmlpException(e);
      }
    }
  }

  /// <summary>
  ///   The parent of the current element.
  /// </summary>
  [Category("XPath")]
  [DefaultValue("")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("The parent of the current element.")]
  [ReadOnly(true)]
  public String XParent
  {
    get {
      try {
        return m.GetFrameParentName();
      } catch (FileTransfer.ProtocolException e) {
        throw new BribeNexXmlpException(e);
      }
    }
  }

  /// <summary>
  ///   Provides a way to point to a specific element in the document.
  /// </summary>
  [Category("XPath")]
  [DefaultValue("")]
  [Browsable(true)]
  [Description("Provides a way to point to a specific element in the document.")]
  public String XPath
  {
    get {
      try {
        // Reading returns m.GetLocation(). Writing passes the expression to m.EnsureFrame, the
        // same call the constructor made with an empty string, and a ProtocolException from it
        // surfaces as BribeNexXmlpException.
        return m.GetLocation();
      } catch (FileTransfer.ProtocolException e) {
        throw new BribeNexXmlpException(e);
      }
    }
    set {
      try {
        m.EnsureFrame(value);
      } catch (FileTransfer.ProtocolException e) {
        throw new BribeNexXmlpException(e);
      }
    }
  }

  /// <summary>
  ///   The prefix of the current element.
  /// </summary>
  [Category("XPath")]
  [DefaultValue("")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("The prefix of the current element.")]
  [ReadOnly(true)]
  public String XPrefix
  {
    get {
      try {
        return m.GetFrameData();
      } catch (FileTransfer.ProtocolException e) {
        throw new BribeNexXmlpException(e);
      }
    }
  }

  /// <summary>
  ///   A snapshot of the current element in the document.
  /// </summary>
  [Category("XPath")]
  [DefaultValue("")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("A snapshot of the current element in the document.")]
  [ReadOnly(true)]
  public String XSubTree
  {
    get {
      try {
        return m.GetFrameText1();
      } catch (FileTransfer.ProtocolException e) {
        throw new BribeNexXmlpException(e);
      }
    }
  }

  /// <summary>
  ///   The text of the current element.
  /// </summary>
  [Category("XPath")]
  [DefaultValue("")]
  [Browsable(true)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Description("The text of the current element.")]
  [ReadOnly(true)]
  public String XText
  {
    get {
      try {
        return m.GetFrameOwnerName();
      } catch (FileTransfer.ProtocolException e) {
        throw new BribeNexXmlpException(e);
      }
    }
  }

  /// <summary>
  ///   Reports the current value of the attribute specified in AttrName.
  /// </summary>
  /// <param name="attrName">The name of the attribute, including the namespace (if any) and prefix (if any).</param>
  public String Attr(String attrName) {
    // Lazy license registration shared by every public method. If the constructor left
    // hasLicenseKeys false, the current runtimeKey is registered under identifier 54 and the flag
    // is set. Example: an instance built on the LicenseManager path gets RuntimeLicense set to K,
    // and then Attr is called, so K is registered; setting RuntimeLicense again afterwards
    // registers nothing.
    if (!this.hasLicenseKeys) {
      LicenseStore.SetKey(54, typeof(Xmlp), this.runtimeKey);
      this.hasLicenseKeys = true;
    }
    try {
      // The attribute name is passed to m.LookupValue exactly as given.
      return m.LookupValue(attrName);
    } catch (FileTransfer.ProtocolException e) {
      throw new BribeNexXmlpException(e);
    }
  }

  public String Config(string configurationString) {
    if (!this.hasLicenseKeys) {
      LicenseStore.SetKey(54, typeof(Xmlp), this.runtimeKey);
      this.hasLicenseKeys = true;
    }
    // Exact, case-sensitive match: "Version" is answered from ConfigDefaults without consulting m,
    // and every other string goes to m.Configure, whose reply is returned.
    if (configurationString == "Version") {
      return FileTransfer.ConfigDefaults.GetVersion();
    }
    try {
      return m.Configure(configurationString);
    } catch (FileTransfer.ProtocolException e) {
      throw new BribeNexXmlpException(e);
    }
  }

  /// <summary>
  ///   Parses all remaining characters in the document.
  /// </summary>
  public void Flush() {
    if (!this.hasLicenseKeys) {
      LicenseStore.SetKey(54, typeof(Xmlp), this.runtimeKey);
      this.hasLicenseKeys = true;
    }
    try {
      // Forwards to m.CloseStartTag; any ProtocolException is rethrown as BribeNexXmlpException.
      m.CloseStartTag();
    } catch (FileTransfer.ProtocolException e) {
      throw new BribeNexXmlpException(e);
    }
  }

  /// <summary>
  ///   Checks to see if the specified xpath resolves to a node in the current document tree.
  /// </summary>
  /// <param name="xpath">xpath expression.</param>
  public bool HasXPath(String xpath) {
    if (!this.hasLicenseKeys) {
      LicenseStore.SetKey(54, typeof(Xmlp), this.runtimeKey);
      this.hasLicenseKeys = true;
    }
    try {
      // Returns the answer from m.IsKnownEntity; a ProtocolException is rethrown, not turned into
      // false.
      return m.IsKnownEntity(xpath);
    } catch (FileTransfer.ProtocolException e) {
      throw new BribeNexXmlpException(e);
    }
  }

  /// <summary>
  ///   Input string to the parser.
  /// </summary>
  /// <param name="text">String to be broken into its constituent tags and text.</param>
  public void Input(String text) {
    if (!this.hasLicenseKeys) {
      LicenseStore.SetKey(54, typeof(Xmlp), this.runtimeKey);
      this.hasLicenseKeys = true;
    }
    try {
      // The text goes to m.ParseString as given; this class adds only license registration and
      // exception wrapping around it.
      m.ParseString(text);
    } catch (FileTransfer.ProtocolException e) {
      throw new BribeNexXmlpException(e);
    }
  }

  /// <summary>
  ///   Loads an XML document into the existing DOM structure.
  /// </summary>
  /// <param name="fileName">Name of a file on disk containing a well-formed document.</param>
  public void LoadDOM(String fileName) {
    if (!this.hasLicenseKeys) {
      LicenseStore.SetKey(54, typeof(Xmlp), this.runtimeKey);
      this.hasLicenseKeys = true;
    }
    try {
      // The file name goes unchanged to m.ParseDocument.
      m.ParseDocument(fileName);
    } catch (FileTransfer.ProtocolException e) {
      throw new BribeNexXmlpException(e);
    }
  }

  /// <summary>
  ///   Input file to the parser.
  /// </summary>
  /// <param name="fileName">Name of the file to be parsed.</param>
  public void ParseFile(String fileName) {
    if (!this.hasLicenseKeys) {
      LicenseStore.SetKey(54, typeof(Xmlp), this.runtimeKey);
      this.hasLicenseKeys = true;
    }
    try {
      // The file name goes unchanged to m.ReadFrom.
      m.ReadFrom(fileName);
    } catch (FileTransfer.ProtocolException e) {
      throw new BribeNexXmlpException(e);
    }
  }

  /// <summary>
  ///   Resets the parser and the object model.
  /// </summary>
  public void Reset() {
    if (!this.hasLicenseKeys) {
      LicenseStore.SetKey(54, typeof(Xmlp), this.runtimeKey);
      this.hasLicenseKeys = true;
    }
    try {
      // License registration still runs first, so Reset can be the call that registers the key.
      m.ResetParser();
    } catch (FileTransfer.ProtocolException e) {
      throw new BribeNexXmlpException(e);
    }
  }

  /// <summary>
  ///   Stores the current document object model into a file.
  /// </summary>
  /// <param name="fileName">Name of the file where the DOM will be stored.</param>
  public void SaveDOM(String fileName) {
    if (!this.hasLicenseKeys) {
      LicenseStore.SetKey(54, typeof(Xmlp), this.runtimeKey);
      this.hasLicenseKeys = true;
    }
    try {
      // The file name goes unchanged to m.ParseFragment, wrapped like every other forwarded call.
      m.ParseFragment(fileName);
    } catch (FileTransfer.ProtocolException e) {
      throw new BribeNexXmlpException(e);
    }
  }

}
}
