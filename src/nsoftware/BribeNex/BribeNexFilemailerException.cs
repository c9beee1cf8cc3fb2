/*
 * Exception type for the mailer component that adds no state of its own; each constructor passes
 * its arguments straight to BribeNexException.
 */
using System;
using FileTransfer;

namespace nsoftware.BribeNex {
    [Serializable]
    public class BribeNexFilemailerException : BribeNexException {

      public BribeNexFilemailerException(): base() {
      }
      
      public BribeNexFilemailerException(string msg) : base(msg) {
      }
      
      public BribeNexFilemailerException(string msg, Exception e) : base(msg, e) {
      }

      /// <summary>
      /// Deserialization constructor, needed so that a serialized instance can be rebuilt as this
      /// type rather than as its base type.
      /// </summary>
      protected BribeNexFilemailerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
      }

      /// <summary>
      /// Writes nothing beyond what the base writes; callers need serialization formatter
      /// permission.
      /// </summary>
      [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
      override public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
        base.GetObjectData(info,context);
      }
      
      /// <summary>
      /// Internal only, so code outside the assembly cannot build this exception from a
      /// FileTransfer.ProtocolException.
      /// </summary>
      internal BribeNexFilemailerException(FileTransfer.ProtocolException e): base (e) {
      }
    }

}
