/*
 * Holds the licensing and design-time support for the Webdav type, an exception type for Webform
 * errors, and the argument objects passed to Webform event handlers. Each event-args class keeps
 * its data in internal fields that the raising code fills in, and exposes them through read-only
 * properties. The one exception is WebformRedirectEventArgs.Accept, which is writable so a handler
 * can send an answer back. Each class also carries an internal Charset field, but only
 * WebformTransferEventArgs reads it, to turn raw transfer bytes into text.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using FileTransfer;
using System.Security;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace nsoftware.BribeNex {
  /// <summary>
  /// License provider for the Webdav component, which the component model calls when it validates a
  /// license.
  /// </summary>
  internal sealed class WebdavExtraValues : LicenseProvider {
    /// <summary>
    /// Returns null only when context is null; otherwise it always returns a LicenseInfo, and the
    /// bytes it holds depend on whether a runtime key was found. The allowExceptions flag is not
    /// read, so a missing key never throws from here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
      int lookupState=0;string savedKey = null;LicenseInfo lic = null;{
      // In runtime mode the key must already have been saved in the context; design time skips
      // straight to the lookup below.
      if (context == null) return null;if (context.UsageMode == LicenseUsageMode.Runtime) {
      // The license bytes are the saved key joined with a string-table entry, encoded with
      // Encoding.Default, so the bytes follow the platform's default encoding.
      string rt=context.GetSavedLicenseKey(type, null);if (rt != null) {lic = new
      LicenseInfo(System.Text.Encoding.Default.GetBytes(rt+StringTable.StringTable.Get(6876)));
      // The instance must be a Webdav, or the cast throws InvalidCastException; the runtime key is
      // also copied onto the component itself.
      Webdav t = (Webdav)instance;t.RuntimeLicense = rt;}if (lic != null)
      return lic;}if (lic == null) {savedKey=null;try {savedKey=LicenseKeyLookup.GetSavedKey(61,type,ref lookupState);}catch(Exception){}
      // The key found is written into the context, which is the same place the runtime branch
      // reads keys from.
      if (savedKey != null) {context.SetSavedLicenseKey(type, savedKey);}}return new
      LicenseInfo(null);}}
      [MethodImpl(MethodImplOptions.NoInlining)] public WebdavExtraValues() {}}
}

namespace nsoftware.BribeNex {
  [System.Runtime.InteropServices.ComVisible(false)]
  public class AboutWebdavTypeEditor: TypeEditorBase {
    /// <summary>
    /// Design-time editor entry point; it hands the whole job to ShowAbout, with the same 61 that
    /// GetLicense passes to the key lookup, and returns whatever that gives back as the edited
    /// value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {object result=ShowAbout(61,context,provider,value);return result;}
      [MethodImpl(MethodImplOptions.NoInlining)] public AboutWebdavTypeEditor() {}
  }
}

namespace nsoftware.BribeNex {
  [Serializable()]
  public class BribeNexWebformException : BribeNexException {
    [MethodImpl(MethodImplOptions.NoInlining)] public BribeNexWebformException() {}
      [MethodImpl(MethodImplOptions.NoInlining)] public BribeNexWebformException(string msg)
        : base(msg) {}
        [MethodImpl(MethodImplOptions.NoInlining)] public BribeNexWebformException(string msg, Exception e)
          : base(msg, e) {}
          /// <summary>
          /// Needed so the exception can be rebuilt when it is deserialized, to match the
          /// Serializable attribute.
          /// </summary>
          [MethodImpl(MethodImplOptions.NoInlining)] protected BribeNexWebformException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}
            /// <summary>
            /// Adds no fields of its own, but callers must hold serialization-formatter permission
            /// to get the data.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)] [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
              public override void GetObjectData(SerializationInfo info, StreamingContext context)
              {
                base.GetObjectData(info, context);
              }
              /// <summary>
              /// Internal path that builds the exception from an ErrorInfo produced inside the
              /// library.
              /// </summary>
              [MethodImpl(MethodImplOptions.NoInlining)] internal BribeNexWebformException(ErrorInfo e)
                : base(e) {}
  }
}

namespace nsoftware.BribeNex {
  /// <summary>
  /// Data for the Connected event: a status code and its description, both 0 or null until the
  /// raising code fills them in.
  /// </summary>
  public class WebformConnectedEventArgs : System.EventArgs {
    /// <summary>
    /// Not read by any member of this class.
    /// </summary>
    internal string Charset;
    internal int _StatusCode;
    internal string _Description;
    public int StatusCode{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        int retVal = _StatusCode;
        return retVal;
      }
    }
    public string Description{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        string retVal = _Description;
        return retVal;
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public WebformConnectedEventArgs() { Charset = null;_StatusCode = 0;_Description = null;}
  }
}

namespace nsoftware.BribeNex {
  public class WebformConnectionStatusEventArgs : System.EventArgs {
    internal string Charset;
    internal string _ConnectionEvent;
    internal int _StatusCode;
    internal string _Description;
    /// <summary>
    /// Names the connection step being reported, alongside its status code and description.
    /// </summary>
    public string ConnectionEvent{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        string retVal = _ConnectionEvent;
        return retVal;
      }
    }
    public int StatusCode{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        int retVal = _StatusCode;
        return retVal;
      }
    }
    public string Description{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        string retVal = _Description;
        return retVal;
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public WebformConnectionStatusEventArgs() { Charset = null;_ConnectionEvent = null;_StatusCode = 0;_Description = null;}
  }
}

namespace nsoftware.BribeNex {
  public class WebformDisconnectedEventArgs : System.EventArgs {
    internal string Charset;
    internal int _StatusCode;
    internal string _Description;
    public int StatusCode{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        int retVal = _StatusCode;
        return retVal;
      }
    }
    public string Description{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        string retVal = _Description;
        return retVal;
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public WebformDisconnectedEventArgs() { Charset = null;_StatusCode = 0;_Description = null;}
  }
}

namespace nsoftware.BribeNex {
  public class WebformEndTransferEventArgs : System.EventArgs {
    internal string Charset;
    internal int _Direction;
    /// <summary>
    /// The direction code is passed through unchanged from the raising code.
    /// </summary>
    public int Direction{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        int retVal = _Direction;
        return retVal;
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public WebformEndTransferEventArgs() { Charset = null;_Direction = 0;}
  }
}

namespace nsoftware.BribeNex {
  public class WebformErrorEventArgs : System.EventArgs {
    internal string Charset;
    internal int _ErrorCode;
    internal string _Description;
    public int ErrorCode{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        int retVal = _ErrorCode;
        return retVal;
      }
    }
    public string Description{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        string retVal = _Description;
        return retVal;
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public WebformErrorEventArgs() { Charset = null;_ErrorCode = 0;_Description = null;}
  }
}

namespace nsoftware.BribeNex {
  public class WebformHeaderEventArgs : System.EventArgs {
    internal string Charset;
    internal string _Field;
    internal string _Value;
    public string Field{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        string retVal = _Field;
        return retVal;
      }
    }
    public string Value{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        string retVal = _Value;
        return retVal;
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public WebformHeaderEventArgs() { Charset = null;_Field = null;_Value = null;}
  }
}

namespace nsoftware.BribeNex {
  /// <summary>
  /// Data for the Redirect event; a handler reads Location and sets Accept to choose whether the
  /// redirect is followed.
  /// </summary>
  public class WebformRedirectEventArgs : System.EventArgs {
    internal string Charset;
    internal string _Location;
    internal bool _Accept;
    public string Location{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        string retVal = _Location;
        return retVal;
      }
    }
    /// <summary>
    /// Starts as false from the constructor, so a redirect is refused unless a handler sets this to
    /// true.
    /// </summary>
    public bool Accept{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        bool retVal = _Accept;
        return retVal;
      }
      set {
        _Accept = value;
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public WebformRedirectEventArgs() { Charset = null;_Location = null;_Accept = false;}
  }
}

namespace nsoftware.BribeNex {
  /// <summary>
  /// One cookie reported by the server, split into its attributes; every string starts out null and
  /// Secure starts out false.
  /// </summary>
  public class WebformSetCookieEventArgs : System.EventArgs {
    internal string Charset;
    internal string _Name;
    internal string _Value;
    internal string _Expires;
    internal string _Domain;
    internal string _Path;
    internal bool _Secure;
    public string Name{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        string retVal = _Name;
        return retVal;
      }
    }
    public string Value{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        string retVal = _Value;
        return retVal;
      }
    }
    public string Expires{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        string retVal = _Expires;
        return retVal;
      }
    }
    public string Domain{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        string retVal = _Domain;
        return retVal;
      }
    }
    public string Path{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        string retVal = _Path;
        return retVal;
      }
    }
    /// <summary>
    /// True when the cookie carried the Secure attribute.
    /// </summary>
    public bool Secure{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        bool retVal = _Secure;
        return retVal;
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public WebformSetCookieEventArgs() { Charset = null;_Name = null;_Value = null;_Expires = null;_Domain = null;_Path = null;_Secure = false;}
  }
}

namespace nsoftware.BribeNex {
  public class WebformStartTransferEventArgs : System.EventArgs {
    internal string Charset;
    internal int _Direction;
    public int Direction{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        int retVal = _Direction;
        return retVal;
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public WebformStartTransferEventArgs() { Charset = null;_Direction = 0;}
  }
}

namespace nsoftware.BribeNex {
  /// <summary>
  /// Data for the Status event: the HTTP version string, the status code and its reason text, as
  /// reported by the raising code.
  /// </summary>
  public class WebformStatusEventArgs : System.EventArgs {
    internal string Charset;
    internal string _HTTPVersion;
    internal int _StatusCode;
    internal string _Description;
    public string HTTPVersion{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        string retVal = _HTTPVersion;
        return retVal;
      }
    }
    public int StatusCode{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        int retVal = _StatusCode;
        return retVal;
      }
    }
    public string Description{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        string retVal = _Description;
        return retVal;
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)] public WebformStatusEventArgs() { Charset = null;_HTTPVersion = null;_StatusCode = 0;_Description = null;}
  }
}

namespace nsoftware.BribeNex {
  /// <summary>
  /// Progress data for one chunk of a transfer, carrying both running counters and the chunk's raw
  /// bytes.
  /// </summary>
  public class WebformTransferEventArgs : System.EventArgs {
    internal string Charset;
    internal int _Direction;
    internal long _BytesTransferred;
    internal int _PercentDone;
    internal byte[] _TextB;
    public int Direction{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        int retVal = _Direction;
        return retVal;
      }
    }
    public long BytesTransferred{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        long retVal = _BytesTransferred;
        return retVal;
      }
    }
    public int PercentDone{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        int retVal = _PercentDone;
        return retVal;
      }
    }
    /// <summary>
    /// Returns the same array the raising code stored, not a copy, so changes made through it are
    /// seen by anyone else reading TextB.
    /// </summary>
    public byte[] TextB{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        byte[] retVal = _TextB;
        return retVal;
      }
    }
    /// <summary>
    /// Decodes TextB with the Charset given by the raising code again on every read, so a handler
    /// that only needs the bytes should use TextB.
    /// </summary>
    public string Text{ [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        string retVal = TextCodec.DecodeText(TextB,Charset);
        return retVal;
      }
    }
    /// <summary>
    /// All counters start at 0 and the byte buffer and Charset start at null until the raising code
    /// sets them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public WebformTransferEventArgs() { Charset = null;_Direction = 0;_BytesTransferred = 0;_PercentDone = 0;_TextB = null;}
  }
}
