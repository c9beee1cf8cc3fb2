/*
 * Exception type for SMTP errors in this namespace; each constructor only forwards to
 * BribeNexException, including the serialization constructor and an internal one that wraps a
 * ProtocolException. It adds no state of its own, so serialization relies entirely on the base
 * class.
 */
namespace nsoftware.BribeNex {
using FileTransfer;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Security.Permissions;

/// <include file='..\..\figaro\docs.xml' path='docs/doc[@for="BribeNexSmtpException"]/*' />
[Serializable()]
public class BribeNexSmtpException : BribeNexException {

  // constructors.
  /// <summary>
  /// The constructor.
  /// </summary>
  public BribeNexSmtpException() : base() {
  }
  /// <include file='..\..\figaro\docs.xml' path='docs/doc[@for="BribeNexSmtpException.BribeNexSmtpException1"]/*' />
  public BribeNexSmtpException(string msg) : base(msg) {
  }
  /// <include file='..\..\figaro\docs.xml' path='docs/doc[@for="BribeNexSmtpException.BribeNexSmtpException2"]/*' />
  public BribeNexSmtpException(string msg, Exception e) : base(msg, e) {
  }
  /// <include file='..\..\figaro\docs.xml' path='docs/doc[@for="BribeNexSmtpException.BribeNexSmtpException3"]/*' />
  protected BribeNexSmtpException(SerializationInfo info, StreamingContext context) : base(info, context) {
  }

  /// <summary>
  /// Callers must hold serialization formatter permission; since there are no extra fields, the
  /// base data is all that gets written, and the protected constructor reads it back.
  /// </summary>
  [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
  public override void GetObjectData(SerializationInfo info, StreamingContext context) {
    base.GetObjectData(info, context);
  }
  
  // internal usage.
  [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  internal BribeNexSmtpException(ProtocolException e) : base(e) {
  }
}
}
