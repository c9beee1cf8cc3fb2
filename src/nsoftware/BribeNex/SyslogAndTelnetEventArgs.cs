/*
 * Exposes a syslog endpoint as a designer component that passes its settings and calls on to a
 * PacketDecoder. The same file holds the component's license provider, its About editor, and the
 * exception and event-argument types of a telnet component. The Syslog constructor builds the
 * decoder with a shared lock object and default ports. It then settles licensing either at once or
 * on the first Config, DoEvents or SendPacket call. Packets and errors are raised through
 * FirePacketIn and FireError, on a UI control's thread when InvokeThrough needs it, and decoder
 * ProtocolExceptions reach callers as the component's own exception type.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using FileTransfer;
namespace nsoftware.BribeNex {
  [DefaultEvent("OnPacketIn")]
  [LicenseProvider(typeof(nsoftware.BribeNex.SyslogExtraValues))]
  public class Syslog : System.ComponentModel.Component, IBribeNexComponent {
    /// <summary>
    /// Built in the constructor with this component and _SyncObject, so the decoder and the event
    /// raisers share one lock object.
    /// </summary>
    private PacketDecoder _Decoder;
    /// <summary>
    /// Lock object handed to the decoder and held while an event is marshalled to InvokeThrough.
    /// </summary>
    private object _SyncObject;
    /// <summary>
    /// Runtime license key from the constructor, from RuntimeLicense, or loaded from LicenseStore;
    /// null or empty means no key is known.
    /// </summary>
    private string RuntimeKey;
    /// <summary>
    /// False until the license is registered; Config, DoEvents and SendPacket check it and register
    /// RuntimeKey on their first call.
    /// </summary>
    private bool _Initialized;
    /// <summary>
    /// License returned by LicenseManager.Validate when no runtime key was given; released in
    /// ReleaseResources.
    /// </summary>
    private System.ComponentModel.License _License;

    /// <summary>
    /// The shorter constructors pass null for the missing container or runtime key to the full
    /// constructor.
    /// </summary>
    public Syslog() : this((IContainer)null, (string)null) { }

    public Syslog(string rtk) : this((IContainer)null, rtk) { }

    public Syslog(IContainer container) : this(container, (string)null) { }

    public Syslog(IContainer container, string rtk)
    {
      _Initialized = false;
      if (container != null) {
        container.Add(this);
      }
      // Both ports default to 514, the standard syslog port, and the remote host name comes from a
      // string-table entry; a ProtocolException here is swallowed, so construction still
      // completes.
      try {
        _SyncObject = new object();
        _Decoder = new PacketDecoder(this, _SyncObject);
        _Decoder.SetLocalPort(514);
        _Decoder.SetRemoteHostName(StringTable.StringTable.Get(309126));
        _Decoder.SetRemotePort(514);
      } catch (ProtocolException) {
      }
      // There are three licensing paths. An unrestricted engine needs nothing, and a supplied key
      // is registered at once under product number 62. Otherwise the license manager validates
      // through SyslogExtraValues and _Initialized stays false, so registration waits for the
      // first call.
      if (IEngineAccess.IsUnrestricted()) {
        _Initialized = true;
      } else if (rtk != null) {
        RuntimeKey = rtk;
        LicenseStore.Register(62, typeof(Syslog), rtk);
        _Initialized = true;
      } else {
        _License = LicenseManager.Validate(typeof(Syslog), this);
      }
    }

    private void ReleaseResources()
    {
      // The license is disposed and set to null, so a repeated call skips it; the decoder is
      // disposed whenever it exists.
      if (_License != null) {
        _License.Dispose();
        _License = null;
      }
      if (_Decoder != null) {
        _Decoder.Dispose();
      }
    }

    [Browsable(false)]
    [DefaultValue("")]
    [Category("SysLog")]
    [Description("Runtime license key (derived automatically from the development license).")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public string RuntimeLicense {

      // Returns the cached key when it is non-empty. Otherwise it tries LicenseStore, ignores any
      // exception, and returns an empty string instead of null when nothing is saved.
      get {
        if (RuntimeKey != null && RuntimeKey.Length > 0) {
          return RuntimeKey;
        }
        try {
          int status = 0;
          RuntimeKey = LicenseStore.GetSavedKey(62, typeof(Syslog), ref status);
        } catch (System.Exception) {}
        return RuntimeKey != null ? RuntimeKey : "";
      }

      // A null or empty value leaves the key unchanged, while a value equal to string-table entry
      // 19368 sets it to null; that check runs after the assignment, so the reset wins.
      set {
        if (value != null && value.Length > 0) {
          RuntimeKey = value;
        }
        if (value == StringTable.StringTable.Get(19368)) {
          RuntimeKey = null;
        }
      }
    }

    protected override void Dispose(bool disposing)
    {
      // The finally block makes base.Dispose run even when ReleaseResources throws.
      try {
        ReleaseResources();
      } finally {
        base.Dispose(disposing);
      }
    }

    [Editor(typeof(AboutSyslogTypeEditor), typeof(UITypeEditor))]
    [ParenthesizePropertyName(true)]
    [DefaultValue("IP*Works! V9 - www.vendor.example")]
    [Description("Information about the component. Click to visit the product web page.")]
    public string About {
      // Fixed text for the designer; the setter discards any value.
      get { return "IP*Works! V9 - www.vendor.example"; }
      set { }
    }

    #region OnError Event
    public delegate void OnErrorHandler(Object sender, SyslogErrorEventArgs e);
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;
    #endregion

    #region OnPacketIn Event
    public delegate void OnPacketInHandler(Object sender, SyslogPacketInEventArgs e);
    [Description("Fires whenever a system log packet is received.")]
    public event OnPacketInHandler OnPacketIn;
    #endregion

    /// <summary>
    /// When this control is set and reports InvokeRequired, FireError and FirePacketIn run handlers
    /// on its thread; otherwise handlers run on the calling thread.
    /// </summary>
    System.Windows.Forms.Control _InvokeControl;
    [DefaultValue(null)]
    [Description("If set to a valid Control, all event calls are synchronized through it.")]
    [Browsable(true)]
    public System.Windows.Forms.Control InvokeThrough {
      get { return _InvokeControl; }
      set { _InvokeControl = value; }
    }
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    [Browsable(false)]
    public Object SyncRoot {
      // Both accessors go to the decoder, through its IEngineAccess view for reading; the
      // component keeps no copy.
      get { return ((IEngineAccess)_Decoder).GetSyncRoot(); }
      set { _Decoder.SetSyncRoot(value); }
    }

    #region FireError Event
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (OnError != null) {
        SyslogErrorEventArgs e = new SyslogErrorEventArgs();
        e.Charset = ((IEngineAccess)_Decoder).GetCharset();
        e._ErrorCode = errorCode;
        e._Description = description;
        try {
          // Under the lock, BeginInvoke queues the handler on the control's thread. The loop then
          // waits on _SyncObject in steps of 10 until the call completes, so the caller still sees
          // a synchronous event, and EndInvoke closes the call.
          if (_InvokeControl != null && _InvokeControl.InvokeRequired) {
            lock (_SyncObject) {
              IAsyncResult r = _InvokeControl.BeginInvoke(OnError, new object[] {this, e});
              
              while (!r.IsCompleted) {
                NetworkHelpers.WaitMonitor(_SyncObject, 10);
              }
              _InvokeControl.EndInvoke(r);
            }
          } else {
            OnError(this, e);
          }
        } catch (System.Exception ex) {
          ProtocolException exception = new ProtocolException(ex, -1, BribeNexSyslogException._DefaultMessage + ex.Message);
          _Decoder.FireException(exception);
        }
      }
    }
    #endregion

    #region FirePacketIn Event
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FirePacketIn(int facilityCode, string facility, int severityCode, string severity, string timestamp, string hostname, string message, bool conforms, byte[] packet, string sourceAddress, int sourcePort) {
      if (OnPacketIn != null) {
        SyslogPacketInEventArgs e = new SyslogPacketInEventArgs();
        e.Charset = ((IEngineAccess)_Decoder).GetCharset();
        e._FacilityCode = facilityCode;
        e._Facility = facility;
        e._SeverityCode = severityCode;
        e._Severity = severity;
        e._Timestamp = timestamp;
        e._Hostname = hostname;
        e._Message = message;
        e._Conforms = conforms;
        e._PacketB = packet;
        e._SourceAddress = sourceAddress;
        e._SourcePort = sourcePort;
        try {
          if (_InvokeControl != null && _InvokeControl.InvokeRequired) {
            lock (_SyncObject) {
              IAsyncResult r = _InvokeControl.BeginInvoke(OnPacketIn, new object[] {this, e});
              
              while (!r.IsCompleted) {
                NetworkHelpers.WaitMonitor(_SyncObject, 10);
              }
              _InvokeControl.EndInvoke(r);
            }
          } else {
            OnPacketIn(this, e);
          }
        } catch (System.Exception ex) {
          // A failing PacketIn handler is reported first through OnError and then passed to
          // the decoder.
          ProtocolException exception = new ProtocolException(ex, -1, BribeNexSyslogException._DefaultMessage + ex.Message);
          if (OnError != null) {
            // FireError receives the wrapped exception's code, -1 here, and its message text.
            FireError(exception.GetErrorCode(), exception.GetMessageText());
          }
          _Decoder.FireException(exception);
        }
      }
    }
    #endregion

    [Category("SysLog")]
    [Description("Enables or disables sending and receiving of data.")]
    [DefaultValue(false)]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Active {
      // Every property wraps the decoder's ProtocolException in BribeNexSyslogException, so callers
      // only see the component's own exception type.
      get {
        try {
          // Reads the decoder's active state; assigning true or false goes through SetActive2, and
          // either way a ProtocolException becomes BribeNexSyslogException.
          return _Decoder.IsActive();
        }
        catch (ProtocolException e) {
          throw new BribeNexSyslogException(e);
        }
      }
      set {
        try {
          _Decoder.SetActive2(value);
        }
        catch(ProtocolException e) {
          throw new BribeNexSyslogException(e);
        }
      }
    }

    [Category("SysLog")]
    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    [DefaultValue("")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string LocalHost {
      get {
        try {
          // Reads and sets the decoder's local address; the designer default is an empty string.
          return _Decoder.GetLocalAddress();
        }
        catch (ProtocolException e) {
          throw new BribeNexSyslogException(e);
        }
      }
      set {
        try {
          _Decoder.SetLocalAddress(value);
        }
        catch(ProtocolException e) {
          throw new BribeNexSyslogException(e);
        }
      }
    }

    [Category("SysLog")]
    [Description("The port in the local host where Syslog binds.")]
    [DefaultValue(514)]
    [Browsable(true)]
    public int LocalPort {
      get {
        try {
          // Starts at 514 from the constructor, which matches the DefaultValue attribute.
          return _Decoder.GetLocalPort();
        }
        catch (ProtocolException e) {
          throw new BribeNexSyslogException(e);
        }
      }
      set {
        try {
          _Decoder.SetLocalPort(value);
        }
        catch(ProtocolException e) {
          throw new BribeNexSyslogException(e);
        }
      }
    }

    [Category("SysLog")]
    [Description("Sets a specific host for outgoing log packets.")]
    [DefaultValue("255.255.255.255")]
    [Browsable(true)]
    public string RemoteHost {
      get {
        try {
          // Starts as the string-table entry set in the constructor.
          return _Decoder.GetRemoteHostName();
        }
        catch (ProtocolException e) {
          throw new BribeNexSyslogException(e);
        }
      }
      set {
        try {
          _Decoder.SetRemoteHostName(value);
        }
        catch(ProtocolException e) {
          throw new BribeNexSyslogException(e);
        }
      }
    }

    [Category("SysLog")]
    [Description("Sets a specific port for outgoing log packets.")]
    [DefaultValue(514)]
    [Browsable(true)]
    public int RemotePort {
      get {
        try {
          // Destination port, also starting at 514.
          return _Decoder.GetRemotePort();
        }
        catch (ProtocolException e) {
          throw new BribeNexSyslogException(e);
        }
      }
      set {
        try {
          _Decoder.SetRemotePort(value);
        }
        catch(ProtocolException e) {
          throw new BribeNexSyslogException(e);
        }
      }
    }

    public string Config(string configurationString) {
      // After lazy registration, the exact string "AboutDlg" returns the About text without
      // reaching the decoder; any other string goes to the decoder's Config, and its result is
      // returned.
      if (!_Initialized) {
        LicenseStore.Register(62, typeof(Syslog), RuntimeKey);
        _Initialized = true;
      }
      if (configurationString == "AboutDlg")
        return ConfigDefaults.GetAboutText();
      try {
        return _Decoder.Config(configurationString);
      }
      catch (ProtocolException e) {
        throw new BribeNexSyslogException(e);
      }
    }

    public void DoEvents() {
      // Same lazy registration as Config, then WaitBriefly is called on the decoder through its
      // TraceRecorder type.
      if (!_Initialized) {
        LicenseStore.Register(62, typeof(Syslog), RuntimeKey);
        _Initialized = true;
      }
      try {
        ((TraceRecorder)_Decoder).WaitBriefly();
      }
      catch (ProtocolException e) {
        throw new BribeNexSyslogException(e);
      }
    }

    /// <param name="facility">The facility code for the log packet (e.g. 16 for Local0).</param>
    /// <param name="severity">The severity code for the log packet (e.g. 6 for Informational).</param>
    /// <param name="message">The message for the log packet.</param>
    public void SendPacket(int facility, int severity, string message) {
      // Registers the license on first use, then passes facility, severity and message unchanged
      // to the decoder's WriteLog.
      if (!_Initialized) {
        LicenseStore.Register(62, typeof(Syslog), RuntimeKey);
        _Initialized = true;
      }
      try {
        _Decoder.WriteLog(facility, severity, message);
      }
      catch (ProtocolException e) {
        throw new BribeNexSyslogException(e);
      }
    }
  }
  /// <summary>
  /// License provider named by Syslog's LicenseProvider attribute, so LicenseManager.Validate in
  /// the constructor ends up here.
  /// </summary>
  internal sealed class SyslogExtraValues : System.ComponentModel.LicenseProvider {

    /// <summary>
    /// Returns null when there is no context. At run time, a key saved in the context is turned
    /// into a LicenseKey from its default-encoding bytes plus a fixed suffix, and is also copied
    /// into the Syslog instance's RuntimeLicense. Without such a key, it tries LicenseStore, saves
    /// any key found into the context, and returns a LicenseKey with null data.
    /// </summary>
    public override System.ComponentModel.License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions) {
      int status = 0;
      LicenseKey _lfKey = null;
      if (null == context) {
        return null;
      }
      if (context.UsageMode == LicenseUsageMode.Runtime) {
        string rk = context.GetSavedLicenseKey(type, null);
        if (rk != null)
        {
          _lfKey = new LicenseKey(System.Text.Encoding.Default.GetBytes(rk + "gv1nRwyB0Q"));
          ((Syslog)instance).RuntimeLicense = rk;
        }
        if (_lfKey != null) return _lfKey;
      }
      if (_lfKey == null) {
        String sRK = null;
        try {
          sRK = LicenseStore.GetSavedKey(62, type, ref status);
        } catch (System.Exception) {}
        if (sRK != null) context.SetSavedLicenseKey(type, sRK);
      }
      return new LicenseKey(null);
    }
  }

  [ComVisible(false)]
  public class AboutSyslogTypeEditor : TypeEditorBase {

    public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
      // Opens the About display for product number 62, the same number the Syslog licensing calls
      // use, and returns whatever ShowAbout returns.
      return base.ShowAbout(62, context, provider, value);
    }

  }

  [Serializable()]
  public class BribeNexTelnetException : BribeNexException {

    public BribeNexTelnetException() : base() {}

    public BribeNexTelnetException(string msg) : base(msg) {}

    public BribeNexTelnetException(string msg, Exception e) : base(msg, e) {}

    protected BribeNexTelnetException(SerializationInfo info, StreamingContext context) : base(info, context) { }

    [SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context) {
      base.GetObjectData(info, context);
    }
    
    internal BribeNexTelnetException(ProtocolException e) : base(e) {}
  }

  /// <summary>
  /// Event arguments are filled through their internal fields by the firing code and are read-only
  /// to handlers; Charset is stored beside them for text decoding.
  /// </summary>
  public class TelnetCommandEventArgs : System.EventArgs {
    internal string Charset;

    internal int _CommandCode;

    public int CommandCode {
      get {
        return _CommandCode;
      }
    }

    /// <summary>
    /// CommandCode stays 0 and Charset null until the firing code fills them.
    /// </summary>
    public TelnetCommandEventArgs() {
      Charset = null;
      _CommandCode = 0;
    
    }
  }

  public class TelnetConnectedEventArgs : System.EventArgs {
    internal string Charset;

    internal int _StatusCode;
    internal string _Description;

    /// <summary>
    ///   An integer code identifying the error.
    /// </summary>
    public int StatusCode {
      get {
        return _StatusCode;
      }
    }

    /// <summary>
    ///   A text description of the error.
    /// </summary>
    public string Description {
      get {
        return _Description;
      }
    }

    /// <summary>
    /// Status 0 and a null description until the firing code fills them.
    /// </summary>
    public TelnetConnectedEventArgs() {
      Charset = null;
      _StatusCode = 0;
      _Description = null;
    
    }
  }

  public class TelnetConnectionStatusEventArgs : System.EventArgs {
    internal string Charset;

    internal string _ConnectionEvent;
    internal int _StatusCode;
    internal string _Description;

    /// <summary>
    ///   A description of the connection event.
    /// </summary>
    public string ConnectionEvent {
      get {
        return _ConnectionEvent;
      }
    }

    /// <summary>
    ///   An integer code identifying the error if one occurred.
    /// </summary>
    public int StatusCode {
      get {
        return _StatusCode;
      }
    }

    /// <summary>
    ///   A text description of the status.
    /// </summary>
    public string Description {
      get {
        return _Description;
      }
    }

    /// <summary>
    /// All three event values and Charset start empty or zero until filled.
    /// </summary>
    public TelnetConnectionStatusEventArgs() {
      Charset = null;
      _ConnectionEvent = null;
      _StatusCode = 0;
      _Description = null;
    
    }
  }

  public class TelnetDataInEventArgs : System.EventArgs {
    internal string Charset;

    internal byte[] _TextB;

    /// <summary>
    ///   <para>byte[] equivalent of Text.</para>
    /// </summary>
    public byte[] TextB {
      get {
        return _TextB;
      }
    }

    /// <summary>
    /// Decodes TextB with Charset on every read, passing a null Charset on to TextCodec as it
    /// stands.
    /// </summary>
    public string Text {
      get {
        return TextCodec.DecodeText(TextB, Charset);
      }
    }

    public TelnetDataInEventArgs() {
      Charset = null;
      _TextB = null;
    
    }
  }
}
