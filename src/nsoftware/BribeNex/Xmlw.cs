/*
 * Wraps an engine ProtocolSession as a Windows Forms component that writes XML. Each public method
 * first makes sure a license check has run once, then forwards to one session call and rethrows
 * any ProtocolException as BribeNexXmlwException. The constructor builds the session around a
 * private lock object and seeds the EOL, Indent and OutputFile settings. It then resolves
 * licensing through the engine, an explicit runtime key, or LicenseManager with XmlwExtraValues.
 * Output is read back from the session buffer as bytes or decoded text, or goes to a file or
 * stream set beforehand. FireError raises OnError, optionally marshalled onto a UI control's
 * thread.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows.Forms;

namespace nsoftware.BribeNex 
{
  /// <summary>The Xmlw component.</summary>
  [LicenseProviderAttribute(typeof(XmlwExtraValues))]
  [DefaultEvent("OnError")]
  public class Xmlw : Component, FileTransfer.IXmlwComponent
  {
    /// <summary>
    /// Returns null as written; TryLoadDesignResources passes this result on, and the constructor
    /// uses it to choose how the license is validated.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static System.Object LoadDesignResources()
    {
      System.Object resources = null;
      return resources;
    }

    /// <summary>
    /// Shields the constructor from any exception thrown while loading; a failure counts the same
    /// as a null result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static System.Object TryLoadDesignResources()
    {
      System.Object result;
      try
      {
        result = LoadDesignResources();
      }
      catch
      {
        result = null;
      }
      return result;
    }

    /// <summary>
    /// Engine session that holds the writer's settings, buffer and output targets; the properties
    /// and methods below delegate to it.
    /// </summary>
    FileTransfer.ProtocolSession session;
    /// <summary>
    /// Given to the session at construction and locked by FireError while it waits on a marshalled
    /// handler.
    /// </summary>
    private Object syncObject; // locking object
    /// <summary>
    /// Runtime license key from the constructor, the RuntimeLicense setter or the store; passed to
    /// LicenseStore.Verify on first use.
    /// </summary>
    string runtimeKey;
    /// <summary>
    /// Set once licensing has been resolved, so later method calls skip LicenseStore.Verify.
    /// </summary>
    bool licenseChecked;

    /// <summary>
    /// Static token for LicenseManager.LockContext and UnlockContext, so the swapped-in context
    /// cannot be replaced while Validate runs.
    /// </summary>
    private static readonly object contextLock = new object();
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Xmlw() : this(null, null) { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Xmlw(string rtk) : this(null, rtk) { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Xmlw(IContainer container) : this(container, null) { }

    /// <summary>
    /// The other constructors funnel into this one; container and rtk may each be null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Xmlw(IContainer container, string rtk)
    {
      licenseChecked = false;

      // Registers with the container so that disposing the container also disposes this component.
      if (container != null)
        container.Add(this);

      // We always instantiate the synchronization element.
      try
      {
        // If any of these setup calls throws a ProtocolException, it is discarded and construction
        // goes on to licensing with whatever state was reached.
        syncObject = new object();
        session = new FileTransfer.ProtocolSession(this, syncObject);
        // The three setters seed the values that the EOL, Indent and OutputFile properties later
        // read back; OutputFile starts as an empty string.
        session.SetOpeningLine(StringTable.StringTable.Get(42034));
        session.SetClosingLine(StringTable.StringTable.Get(47032));
        session.SetLogPath("");
      }
      catch (FileTransfer.ProtocolException)
      {
      }
      // When the engine reports itself licensed, no key is needed and later calls skip Verify.
      if (FileTransfer.IEngineAccess.IsLicensed())
      {
        licenseChecked = true;
        return;
      }

      // An explicit key is verified now under product id 80 and kept in runtimeKey, so
      // RuntimeLicense returns it.
      if (rtk != null)
      {
        runtimeKey = rtk;
        FileTransfer.LicenseStore.Verify(80, typeof(Xmlw), rtk);
        licenseChecked = true;
        return;
      }

      // The swapped-context path runs only when design resources load and LicenseManager is in
      // runtime mode. Otherwise the else branch validates in the current context through
      // XmlwExtraValues and keeps the License for disposal. Neither path sets licenseChecked, so
      // the first method call still runs Verify.
      bool validateInContext = TryLoadDesignResources() != null ? LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime : false;
      if (validateInContext)
      {
        // Locking on the LicenseManager type serializes this context swap with other code that
        // locks the same object.
        lock (typeof(LicenseManager))
        {
            LicenseContext prev_context = LicenseManager.CurrentContext;
            try
            {
              // Validation runs under an engine RuntimeLicenseContext that is locked so it stays
              // current. Any failure is swallowed, so this path never stops construction, and the
              // License it returns is not kept.
              LicenseManager.CurrentContext = new FileTransfer.RuntimeLicenseContext();
              LicenseManager.LockContext(contextLock);
              LicenseManager.Validate(typeof(Xmlw), this);
            }
            catch (Exception) {}
            finally
            {
              // Unlocking must come before restoring, because LicenseManager refuses to change
              // CurrentContext while it is locked.
              LicenseManager.UnlockContext(contextLock);
              LicenseManager.CurrentContext = prev_context;
            }
        }
      }
      else
        license = LicenseManager.Validate(typeof(Xmlw), this);
    }

    //dispose Component instance

    private void DisposeResources()
    {
      // Disposes the License obtained at construction, if any, and clears the field so a second
      // Dispose skips it.
      if (license != null)
      {
        license.Dispose();
        license = null;
      }
      if (session != null)
      {
        // The null check covers a session whose construction threw in the constructor.
        session.Dispose();
      }
    }

    /// <summary>
    /// License returned by LicenseManager.Validate in the constructor's else branch; it stays null
    /// on the other licensing paths.
    /// </summary>
    private System.ComponentModel.License license;

    [Category("XMLw")]
    [Description("Runtime license key (derived automatically from the development license).")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [DefaultValue("")]
    public string RuntimeLicense
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // A key already set by the constructor, the setter or XmlwExtraValues is returned without
        // a store lookup.
        if ((runtimeKey != null) && (runtimeKey.Length > 0))
          return runtimeKey;
        int i = 0;
        try
        {
          // Otherwise the key is looked up in the license store under product id 80 and cached; a
          // lookup exception leaves runtimeKey unchanged.
          runtimeKey = FileTransfer.LicenseStore.GetSavedKey(80, typeof(Xmlw), ref i);
        }
				catch (Exception)
				{
				}
        // Callers never get null: a missing key comes back as an empty string.
        return (runtimeKey != null) ? runtimeKey : "";
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Null or empty values leave the stored key untouched, so assigning the DefaultValue ""
        // does not clear it.
        if ((value != null) && (value.Length > 0))
          runtimeKey = value;
        // Only a value equal to this string-table entry clears the key, which makes the next get
        // fall back to the store.
        if (value == StringTable.StringTable.Get(19368))
          runtimeKey = null;
      }
    }

    /// <summary>
    /// Frees the license and session first; finally runs base disposal even if that step throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
      try
      {
        DisposeResources();
      }
      finally
      {
        base.Dispose(disposing);
      }
    }

    // Event dispatching
    

    public delegate void OnErrorHandler(object sender, XmlwErrorEventArgs e);
    

    /// <summary>
    /// Backing delegate for OnError; FireError reads this field directly.
    /// </summary>
    OnErrorHandler onError;

    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError
    {
      // Both accessors are synchronized on the instance, so concurrent subscribe and unsubscribe
      // calls do not lose handlers.
      [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      add { onError = (OnErrorHandler)System.Delegate.Combine(onError, value); }
      [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
      remove { onError = (OnErrorHandler)System.Delegate.Remove(onError, value); }
    }
        /// <summary>
        /// When set, FireError runs handlers on this control's thread if the caller is on another
        /// thread; when null, handlers are called directly.
        /// </summary>
        System.Windows.Forms.Control invokeThrough;



      [DefaultValue(null)]
      [Description("If set to a valid Control, all event calls are synchronized through it.")]
      [Browsable(true)]
      
      public System.Windows.Forms.Control InvokeThrough
      {
          [MethodImpl(MethodImplOptions.NoInlining)]
          get {
              return invokeThrough;
          }
          [MethodImpl(MethodImplOptions.NoInlining)]
          set {
              invokeThrough = value;
          }
      }

    /// <summary>Gets or sets an object that can be used to synchronize access to this component.</summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public Object SyncRoot
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // The sync root is stored in the session; this property only reads and writes it there.
        return ((FileTransfer.IEngineAccess)session).GetSyncRoot();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        session.SetSyncRoot(value);
      }
    }


    // Component Methods

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FireError(int errorCode, string description)
    {
        // With no subscribers nothing is built or called, so the error is not reported anywhere
        // from here.
        if (onError != null)
        {
            XmlwErrorEventArgs e = new XmlwErrorEventArgs();
            // Charset comes from the session, so the args carry the encoding in effect when the
            // error was raised.
            e.Charset = ((FileTransfer.IEngineAccess)session).GetCharset();
            e._ErrorCode = errorCode;
            e._Description = description;

            try
            {
                // Marshalling happens only when a control is set and the current thread does not
                // own it; otherwise the handler runs on the calling thread.
                if ((invokeThrough != null) && invokeThrough.InvokeRequired)
                {
                   lock (syncObject)
                   {
                      // BeginInvoke queues the handler on the control's thread. The loop then
                      // checks for completion, waiting 10 at a time through WaitMonitor on
                      // syncObject while the lock is held.
                      IAsyncResult async = invokeThrough.BeginInvoke(onError, new object[]{this, e});
                      while (!async.IsCompleted) FileTransfer.NetworkHelpers.WaitMonitor(syncObject, 10);
                      // EndInvoke finishes the asynchronous call once the wait loop has seen it
                      // complete.
                      invokeThrough.EndInvoke(async);
                   }
                }
                else
                   onError(this, e);
            }
            catch (Exception __ex__)
            {
                // A handler exception does not reach the caller. It becomes a ProtocolException
                // with code -1, whose message is the handler's message behind a string-table
                // prefix, and it is reported through the session.
                FileTransfer.ProtocolException __ipwe__ = new FileTransfer.ProtocolException(__ex__, -1, StringTable.StringTable.Get(411882) + __ex__.Message);
                session.ReportError(__ipwe__);
            }
        }
    }



    /// <summary>
    ///    The characters to use for separating lines.
    /// </summary>
    [Browsable(true)]
    [Category("XMLw")]
    [Description("The characters to use for separating lines.")]
    [DefaultValue("\r\n")]
    public string EOL
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        try
        {
          // EOL is kept under the session's opening-line accessors, which the constructor seeds;
          // engine errors surface as BribeNexXmlwException here and in every member below.
          return session.GetOpeningLine();
        }
        catch (FileTransfer.ProtocolException __ipwe)
        {
          throw new BribeNexXmlwException(__ipwe);
        }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        try
        {
          // The value is passed to the session unchanged, so any checks on it are left to the
          // session.
          session.SetOpeningLine(value);
        }
        catch (FileTransfer.ProtocolException __ipwe)
        {
          throw new BribeNexXmlwException(__ipwe);
        }
      }
    }

    /// <summary>
    ///    The characters to use for each indentation level.
    /// </summary>
    [Browsable(true)]
    [Category("XMLw")]
    [Description("The characters to use for each indentation level.")]
    [DefaultValue("\t")]
    public string Indent
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        try
        {
          // Indent maps to the session's closing-line accessors, which are also seeded in the
          // constructor.
          return session.GetClosingLine();
        }
        catch (FileTransfer.ProtocolException __ipwe)
        {
          throw new BribeNexXmlwException(__ipwe);
        }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        try
        {
          // As with EOL, the value is forwarded unchanged to the session.
          session.SetClosingLine(value);
        }
        catch (FileTransfer.ProtocolException __ipwe)
        {
          throw new BribeNexXmlwException(__ipwe);
        }
      }
    }

    /// <summary>
    ///    The buffered XML output data.
    /// </summary>
    [Browsable(false)]
    [Category("XMLw")]
    [Description("The buffered XML output data.")]
    [ReadOnly(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public byte[] OutputDataB
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        try
        {
          // Returns the session buffer as raw bytes, with no decoding.
          return session.GetBuffer();
        }
        catch (FileTransfer.ProtocolException __ipwe)
        {
          throw new BribeNexXmlwException(__ipwe);
        }
      }
    }


    /// <summary>
    ///    The buffered XML output data.
    /// </summary>
    [Browsable(false)]
    [Category("XMLw")]
    [Description("The buffered XML output data.")]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string OutputData
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        try
        {
          // Decodes the same buffer OutputDataB returns, using the session's current charset, so a
          // charset change alters how existing bytes are read.
          return FileTransfer.TextCodec.DecodeText(session.GetBuffer(), ((FileTransfer.IEngineAccess)session).GetCharset());
        }
        catch (FileTransfer.ProtocolException __ipwe)
        {
          throw new BribeNexXmlwException(__ipwe);
        }
      }
    }

    /// <summary>
    ///    The path to a local file where the output will be written.  If the file exists, it is overwritten.
    /// </summary>
    [Browsable(true)]
    [Category("XMLw")]
    [Description("The path to a local file where the output will be written.  If the file exists, it is overwritten.")]
    [DefaultValue("")]
    public string OutputFile
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        try
        {
          // OutputFile is the session's log path, which the constructor starts as an empty string.
          return session.GetLogPath();
        }
        catch (FileTransfer.ProtocolException __ipwe)
        {
          throw new BribeNexXmlwException(__ipwe);
        }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        try
        {
          // The path is forwarded to the session unchanged.
          session.SetLogPath(value);
        }
        catch (FileTransfer.ProtocolException __ipwe)
        {
          throw new BribeNexXmlwException(__ipwe);
        }
      }
    }







    /// <summary>
    ///    The property editor for this component's About property.
    /// </summary>
    [Description("Information about the component. Click to visit the product web page.")]
    [DefaultValue("XML Components V9 - www.components.example")]
    [Editor(typeof(AboutXmlwTypeEditor), typeof(UITypeEditor))]
    [ParenthesizePropertyName(true)]
    public string About
    {
      // The getter returns a fixed string-table entry and the setter discards any value, so the
      // designer can show the property without storing anything.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return StringTable.StringTable.Get(112638); }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set {}
    }



    /// <summary>Closes the XML writer and stops writing the current output stream.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Close()
    {
      // Deferred license check repeated in every method. The first call on an instance whose
      // constructor left licensing unresolved runs Verify with the current runtimeKey, which may
      // be null.
      if (!this.licenseChecked)
      {
        FileTransfer.LicenseStore.Verify(80, typeof(Xmlw), this.runtimeKey);
        this.licenseChecked = true;
      }
      try
      {
        // Drains pending output and closes the writer in one session call.
        session.DrainAndClose();
      }
      catch (FileTransfer.ProtocolException __ipwe)
      {
        throw new BribeNexXmlwException(__ipwe);
      }
    }


    /// <summary>Sets component-specific data such as settings configurations.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string Config(string configurationString)
    {
      if (!this.licenseChecked)
      {
        FileTransfer.LicenseStore.Verify(80, typeof(Xmlw), this.runtimeKey);
        this.licenseChecked = true;
      }
      // A request equal to this string-table entry is answered from ConfigDefaults without
      // touching the session; any other string goes to session.Config.
      if (configurationString == StringTable.StringTable.Get(411942))
      {
        return FileTransfer.ConfigDefaults.GetInfo();
      }
      try
      {
        return session.Config(configurationString);
      }
      catch (FileTransfer.ProtocolException __ipwe)
      {
        throw new BribeNexXmlwException(__ipwe);
      }
    }


    /// <summary>Writes the end element.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void EndElement()
    {
      if (!this.licenseChecked)
      {
        FileTransfer.LicenseStore.Verify(80, typeof(Xmlw), this.runtimeKey);
        this.licenseChecked = true;
      }
      try
      {
        // EndElement is carried out entirely by the session's FlushEntries.
        session.FlushEntries();
      }
      catch (FileTransfer.ProtocolException __ipwe)
      {
        throw new BribeNexXmlwException(__ipwe);
      }
    }


    /// <summary>Resets the stream and begins writing XML content to the beginning of the stream.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Reset()
    {
      if (!this.licenseChecked)
      {
        FileTransfer.LicenseStore.Verify(80, typeof(Xmlw), this.runtimeKey);
        this.licenseChecked = true;
      }
      try
      {
        // Restarts writing from the beginning of the stream through ResetSession.
        session.ResetSession();
      }
      catch (FileTransfer.ProtocolException __ipwe)
      {
        throw new BribeNexXmlwException(__ipwe);
      }
    }

    /// <summary>Specifies an output stream to which the component writes. The output contents are identical to those in OutputData, but with styling applied (if applicable).</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetOutputStream(System.IO.Stream outputStream)
    {
      if (!this.licenseChecked)
      {
        FileTransfer.LicenseStore.Verify(80, typeof(Xmlw), this.runtimeKey);
        this.licenseChecked = true;
      }
      // The wrapped stream becomes the session's external output target.
      try
      {
        // The cast goes through the engine wrapper's conversion from Stream, which wraps any
        // stream.
        session.SetExternalOutput((FileTransfer.StreamWrapper)outputStream);
      }
      catch (FileTransfer.ProtocolException __ipwe)
      {
        throw new BribeNexXmlwException(__ipwe);
      }
    }

    /// <summary>Writes the start of an element (with optional namespace).</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StartElement(string name, string namespaceURI)
    {
      if (!this.licenseChecked)
      {
        FileTransfer.LicenseStore.Verify(80, typeof(Xmlw), this.runtimeKey);
        this.licenseChecked = true;
      }
      try
      {
        // The name and namespaceURI are passed to RegisterEntry unchanged, so handling of a null
        // or empty namespace is left to the session.
        session.RegisterEntry(name, namespaceURI);
      }
      catch (FileTransfer.ProtocolException __ipwe)
      {
        throw new BribeNexXmlwException(__ipwe);
      }
    }


    /// <summary>Writes an attribute.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteAttribute(string name, string namespaceURI, string value)
    {
      if (!this.licenseChecked)
      {
        FileTransfer.LicenseStore.Verify(80, typeof(Xmlw), this.runtimeKey);
        this.licenseChecked = true;
      }
      try
      {
        // Attribute name, namespace and value are forwarded to UpdateEntry unchanged.
        session.UpdateEntry(name, namespaceURI, value);
      }
      catch (FileTransfer.ProtocolException __ipwe)
      {
        throw new BribeNexXmlwException(__ipwe);
      }
    }


    /// <summary>Writes the CData.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteCData(string text)
    {
      if (!this.licenseChecked)
      {
        FileTransfer.LicenseStore.Verify(80, typeof(Xmlw), this.runtimeKey);
        this.licenseChecked = true;
      }
      try
      {
        // CData text is forwarded to the session's WriteTagged.
        session.WriteTagged(text);
      }
      catch (FileTransfer.ProtocolException __ipwe)
      {
        throw new BribeNexXmlwException(__ipwe);
      }
    }


    /// <summary>Writes the comment.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteComment(string text)
    {
      if (!this.licenseChecked)
      {
        FileTransfer.LicenseStore.Verify(80, typeof(Xmlw), this.runtimeKey);
        this.licenseChecked = true;
      }
      try
      {
        // Comment text is forwarded to the session's WriteQuoted.
        session.WriteQuoted(text);
      }
      catch (FileTransfer.ProtocolException __ipwe)
      {
        throw new BribeNexXmlwException(__ipwe);
      }
    }


    /// <summary>Writes an XML element complete with start-tag, content, and end-tag.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteElement(string name, string namespaceURI, string value)
    {
      if (!this.licenseChecked)
      {
        FileTransfer.LicenseStore.Verify(80, typeof(Xmlw), this.runtimeKey);
        this.licenseChecked = true;
      }
      try
      {
        // A whole element is one session call, AddEntryAndFlush, rather than a StartElement and
        // EndElement pair.
        session.AddEntryAndFlush(name, namespaceURI, value);
      }
      catch (FileTransfer.ProtocolException __ipwe)
      {
        throw new BribeNexXmlwException(__ipwe);
      }
    }


    /// <summary>Writes raw text.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteRaw(string text)
    {
      if (!this.licenseChecked)
      {
        FileTransfer.LicenseStore.Verify(80, typeof(Xmlw), this.runtimeKey);
        this.licenseChecked = true;
      }
      try
      {
        // Raw text goes straight to the session's WriteRaw.
        session.WriteRaw(text);
      }
      catch (FileTransfer.ProtocolException __ipwe)
      {
        throw new BribeNexXmlwException(__ipwe);
      }
    }


    /// <summary>Writes the passed-in string.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteString(string text)
    {
      if (!this.licenseChecked)
      {
        FileTransfer.LicenseStore.Verify(80, typeof(Xmlw), this.runtimeKey);
        this.licenseChecked = true;
      }
      try
      {
        // String content goes to WriteEscaped, which is a different session call from the one
        // WriteRaw uses.
        session.WriteEscaped(text);
      }
      catch (FileTransfer.ProtocolException __ipwe)
      {
        throw new BribeNexXmlwException(__ipwe);
      }
    }


    /// <summary>Writes the XML declaration.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteXMLDeclaration(string version, bool includeEncoding, bool standalone)
    {
      if (!this.licenseChecked)
      {
        FileTransfer.LicenseStore.Verify(80, typeof(Xmlw), this.runtimeKey);
        this.licenseChecked = true;
      }
      try
      {
        // The declaration's version and both flags go unchanged to the session's WriteStatus.
        session.WriteStatus(version, includeEncoding, standalone);
      }
      catch (FileTransfer.ProtocolException __ipwe)
      {
        throw new BribeNexXmlwException(__ipwe);
      }
    }

  }
}
