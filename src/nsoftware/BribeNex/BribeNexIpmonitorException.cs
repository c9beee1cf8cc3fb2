/*
 * Exception raised for Ipmonitor failures, layered on BribeNexException; every constructor passes
 * its arguments to the base unchanged, adding no state of its own.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace nsoftware.BribeNex {
// The exception that is thrown when an error occurs when accessing Ipmonitor.
[Serializable]
public class BribeNexIpmonitorException : BribeNexException {

  public BribeNexIpmonitorException() : base() {
  }

  public BribeNexIpmonitorException(string msg) : base(msg) {
  }

  public BribeNexIpmonitorException(string msg, Exception e) : base(msg, e) {
  }

  protected BribeNexIpmonitorException(SerializationInfo info, StreamingContext context) : base(info, context) {
  }

  /// <summary>
  /// Callers must hold serialization-formatter permission; since the class adds no fields, the base
  /// data is all that gets written.
  /// </summary>
  [SecurityPermissionAttribute(SecurityAction.Demand,SerializationFormatter=true)]
  public override void GetObjectData (SerializationInfo info, StreamingContext context) {
    base.GetObjectData(info, context);
  }

  /// <summary>
  /// Builds the exception from a FileTransfer.ErrorInfo record, for use inside the assembly.
  /// </summary>
  internal BribeNexIpmonitorException(FileTransfer.ErrorInfo e) : base(e) {
  }

}

}
