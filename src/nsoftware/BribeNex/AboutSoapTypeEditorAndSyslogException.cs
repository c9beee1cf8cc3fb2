namespace nsoftware.BribeNex {
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Security;
using FileTransfer;

/// <summary>
/// Type editor that displays the about information of the Soap component.
/// </summary>
[ComVisible(false)]
public class AboutSoapTypeEditor : TypeEditorBase {
	/// <summary>
	/// Shows the about box through the base class and returns whatever ShowAbout returns, so the
	/// edited property's value is decided there.
	/// </summary>
	public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
	{
		// The 55 is also passed to LicenseStore.GetSavedKey by the Soap license provider.
		return ShowAbout(55, context, provider, value);
	}
}
}


namespace nsoftware.BribeNex {
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using FileTransfer;

/// <summary>
/// The exception thrown for BribeNexSyslog errors and other errors.
/// </summary>
[Serializable()]
public class BribeNexSyslogException : BribeNexException {
  /// <summary>The prefix of the message of an error thrown by an event handler.</summary>
  internal static readonly string _DefaultMessage = StringTable.StringTable.Get(411882);

  #region Type-Safe Constructors

  /// <summary>Initializes a new instance of the BribeNexSyslogException class.</summary>
  public BribeNexSyslogException() : base() { }

  /// <summary>Initializes a new instance of the BribeNexSyslogException class with the specified description.</summary>
  public BribeNexSyslogException(string msg) : base(msg) { }

  /// <summary>Initializes a new instance of the BribeNexSyslogException class with the specified description and inner exception.</summary>
  public BribeNexSyslogException(string msg, Exception e) : base(msg, e) { }

  #endregion

  #region Serialization-Related

  /// <summary>Initializes a new instance of the BribeNexSyslogException class with the serialized data.</summary>
  protected BribeNexSyslogException(SerializationInfo info, StreamingContext context) : base(info, context) { }

  /// <summary>
  /// Callers must hold serialization formatter permission before the exception's state is written
  /// out.
  /// </summary>
  [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
  public override void GetObjectData(SerializationInfo info, StreamingContext context) {
    // The class adds no fields of its own, so the base class writes all the state.
    base.GetObjectData(info, context);
  }

  #endregion

  /// <summary>
  /// Wraps a ProtocolException from inside the assembly so callers see the syslog exception type.
  /// </summary>
  internal BribeNexSyslogException (ProtocolException e) : base(e) {}

}
}
