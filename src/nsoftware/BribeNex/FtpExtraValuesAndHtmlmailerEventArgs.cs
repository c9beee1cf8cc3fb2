/*
 * Supports the Ftp and Htmlmailer components with a license provider that finds a license key, a
 * property-grid editor, a serializable exception type, and event-argument classes. Each event-args
 * class exposes get-only public properties over internal fields, so only code inside this assembly
 * fills in the values before an event is raised.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using nsoftware;
using nsoftware.BribeNex;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace nsoftware.BribeNex {
  /// <summary>
  /// At runtime, a key saved in the license context wins: it is wrapped in a LicenseInfo and
  /// returned. Otherwise a stored key is looked up, and a found key is written back to the context.
  /// Either way, the caller then gets a LicenseInfo built with a null key.
  /// </summary>
  internal sealed class FtpExtraValues : LicenseProvider {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
      int l = 0; FileTransfer.LicenseInfo lic = null; string rtkey = null;
      // A null context yields no license object at all, rather than a LicenseInfo.
      if (null == context) return null;
      if (null != context && context.UsageMode == LicenseUsageMode.Runtime) {
        rtkey = context.GetSavedLicenseKey(type, null);
        if (null != rtkey) {
          // Appending an empty string keeps the value a string before it is encoded to bytes with
          // the platform default encoding.
          lic = new FileTransfer.LicenseInfo(Encoding.Default.GetBytes(rtkey + ""));
          // The instance must be an Ftp, or this cast throws InvalidCastException; the saved key
          // is copied onto that component.
          Ftp c = (Ftp)instance; c.RuntimeLicense = rtkey;
        }
        if (null != lic) return lic;
      }
      // Any exception from the lookup is swallowed, so rtkey keeps its earlier value, which is
      // null when no key was saved.
      if (null == lic) try {
          rtkey = FileTransfer.LicenseKeyLookup.GetSavedKey(17, type, ref l);
        } catch {}
      // Writing the key into the context lets a later runtime context return it from
      // GetSavedLicenseKey.
      if (null != rtkey) context.SetSavedLicenseKey(type, rtkey);
      return new FileTransfer.LicenseInfo(null);
    }
  }
  [ComVisible(false)]
  public class AboutFtpTypeEditor : FileTransfer.TypeEditorBase
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override object EditValue(
      ITypeDescriptorContext context,
      IServiceProvider provider,
      object value)
    {
      // Editing is handed to the inherited azr helper with the same identifier, 17, that the
      // license provider passes to its key lookup; its result becomes the property's new value.
      return azr(17, context, provider, value);
    }
  }
  /// <summary>
  /// Every constructor passes straight to BribeNexException, and the serialization constructor lets
  /// the exception cross serialization boundaries.
  /// </summary>
  [Serializable()]
  public class BribeNexHtmlmailerException :BribeNexException
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public BribeNexHtmlmailerException() : base() { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public BribeNexHtmlmailerException(string msg) : base(msg) { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public BribeNexHtmlmailerException(string msg, Exception e) : base(msg, e) { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected BribeNexHtmlmailerException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    /// <summary>
    /// Adds nothing beyond the base data, but callers must hold the serialization formatter
    /// permission.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand,SerializationFormatter=true)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
    }
    /// <summary>
    /// Only assembly code can build this exception from an internal ErrorInfo.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal BribeNexHtmlmailerException(FileTransfer.ErrorInfo e) : base(e)
    {
    }
  }

  public class HtmlmailerConnectionStatusEventArgs : EventArgs
  {
    #region Properties
    internal string _ConnectionEvent;

    public string ConnectionEvent {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _ConnectionEvent; }
    }
    internal int _StatusCode;

    public int StatusCode {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _StatusCode; }
    }
    internal string _Description;

    public string Description {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _Description; }
    }
    #endregion
    #region Internal Methods
    /// <summary>
    /// Defaults to null in this class and in every other event-args class below.
    /// </summary>
    internal string Charset = null;
    #endregion
  }

  public class HtmlmailerEndTransferEventArgs : EventArgs
  {
    #region Properties
    internal int _Direction;

    public int Direction {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _Direction; }
    }
    #endregion
    #region Internal Methods
    internal string Charset = null;
    #endregion
  }

  public class HtmlmailerErrorEventArgs : EventArgs
  {
    #region Properties
    internal int _ErrorCode;

    public int ErrorCode {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _ErrorCode; }
    }
    internal string _Description;

    public string Description {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _Description; }
    }
    #endregion
    #region Internal Methods
    internal string Charset = null;
    #endregion
  }

  public class HtmlmailerPITrailEventArgs : EventArgs
  {
    #region Properties
    internal int _Direction;

    public int Direction {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _Direction; }
    }
    internal string _Message;

    public string Message {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _Message; }
    }
    #endregion
    #region Internal Methods
    internal string Charset = null;
    #endregion
  }

  public class HtmlmailerStartTransferEventArgs : EventArgs
  {
    #region Properties
    internal int _Direction;

    public int Direction {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _Direction; }
    }
    #endregion
    #region Internal Methods
    internal string Charset = null;
    #endregion
  }

  public class HtmlmailerTransferEventArgs : EventArgs
  {
    #region Properties
    internal int _Direction;

    public int Direction {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _Direction; }
    }
    /// <summary>
    /// A long holds byte counts beyond the int range on large transfers.
    /// </summary>
    internal long _BytesTransferred;

    public long BytesTransferred {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _BytesTransferred; }
    }
    internal int _PercentDone;

    public int PercentDone {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _PercentDone; }
    }
    #endregion
    #region Internal Methods
    internal string Charset = null;
    #endregion
  }
}
