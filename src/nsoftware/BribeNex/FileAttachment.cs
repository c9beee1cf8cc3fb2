using System;
using System.ComponentModel;

namespace nsoftware.BribeNex {
/// <summary>
/// Lets designers show the attachment's properties as an expandable node.
/// </summary>
[
  TypeConverterAttribute(typeof(ExpandableObjectConverter))
]
public class FileAttachment : ICloneable, IDisposable, global::FileTransfer.IDescriptiveProps {
  private global::FileTransfer.MailRecipient obj = null;

  #region Public methods

  /// <summary>
  /// Creates a new FileAttachment.
  /// </summary>
  public FileAttachment() : base() {
    obj = new global::FileTransfer.MailRecipient();
  }

  /// <summary>
  /// Creates a new FileAttachment with the given file.
  /// </summary>
  public FileAttachment(string file) : base() {
    obj = new global::FileTransfer.MailRecipient(file);
  }

  /// <summary>
  /// Creates a new FileAttachment with the given name and file.
  /// </summary>
  public FileAttachment(string name, string file) : base() {
    obj = new global::FileTransfer.MailRecipient(name, file);
  }

  /// <summary>
  /// Creates a new FileAttachment with the given name and data stream.
  /// </summary>
  public FileAttachment(string name, System.IO.Stream inputStream) : base() {
    // The stream is cast to StreamWrapper, so a stream of any other type fails here with an
    // invalid cast.
    obj = new global::FileTransfer.MailRecipient(name, (global::FileTransfer.StreamWrapper)inputStream);
  }

  /// <summary>
  /// Creates a new FileAttachment with the given name, data stream and encoding.
  /// </summary>
  public FileAttachment(string name, System.IO.Stream inputStream, string encoding) : base() {
    obj = new global::FileTransfer.MailRecipient(name, (global::FileTransfer.StreamWrapper)inputStream, encoding);
  }

  /// <summary>
  /// Wraps an existing internal object without copying; used by Clone to adopt the cloned inner
  /// object.
  /// </summary>
  internal FileAttachment(global::FileTransfer.MailRecipient obj) : base() {
    this.obj = obj;
  }

  public void Dispose() {
    // Clears the reference after disposing, so every member used after Dispose fails on a null
    // reference.
    if (obj != null && obj is IDisposable) ((IDisposable)obj).Dispose();
    obj = null;
  }

  #endregion Public methods

  #region Public instance properties/methods

  /// <summary>
  /// The file from which to read the attachment.
  /// </summary>
  [DefaultValue("")]
  public string File {
    get {
      try {
        return obj.Fragment2();
      } catch(global::FileTransfer.ProtocolException e) {
        // Library protocol errors are rethrown as BribeNexException so callers see one public
        // exception type.
        throw new BribeNexException(e);
      }
    }
    set {
      try {
        obj.SetFragment(value);
      } catch(global::FileTransfer.ProtocolException e) {
        throw new BribeNexException(e);
      }
    }
  }

  /// <summary>
  /// The data stream to use as the attachment.
  /// </summary>
  [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public System.IO.Stream InputStream {
    get {
      try {
        return (System.IO.Stream)obj.Host2();
      } catch(global::FileTransfer.ProtocolException e) {
        throw new BribeNexException(e);
      }
    }
    set {
      try {
        // Same cast as the stream constructor; only StreamWrapper instances are accepted.
        obj.SetDomain((global::FileTransfer.StreamWrapper)value);
      } catch(global::FileTransfer.ProtocolException e) {
        throw new BribeNexException(e);
      }
    }
  }

  /// <summary>
  /// The filename used when attaching the file.
  /// </summary>
  [DefaultValue("")]
  public string Name {
    get {
      try {
        return obj.Path2();
      } catch(global::FileTransfer.ProtocolException e) {
        throw new BribeNexException(e);
      }
    }
    set {
      try {
        obj.SetPath(value);
      } catch(global::FileTransfer.ProtocolException e) {
        throw new BribeNexException(e);
      }
    }
  }

  /// <summary>
  /// Clones the FileAttachment.
  /// </summary>
  public object Clone() {
    // Copies the inner object, so the clone's settings change independently of this one.
    return new FileAttachment((global::FileTransfer.MailRecipient)obj.Clone());
  }

  internal global::FileTransfer.MailRecipient Unwrap() {
    return obj;
  }

  /// <summary>
  /// Returns an array of descriptively valued serializable properties.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public string[] GetDescriptiveProps() {
    // Falls back to an empty array when the inner object does not describe its properties.
    return obj is global::FileTransfer.IDescriptiveProps ? ((global::FileTransfer.IDescriptiveProps)obj).GetDescriptiveProps() : new string[0];
  }

  /// <summary>
  /// Returns true if the object should be serialized.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public bool GetShouldSerialize() {
    // Without descriptive properties on the inner object, nothing is serialized.
    return obj is global::FileTransfer.IDescriptiveProps ? ((global::FileTransfer.IDescriptiveProps)obj).GetShouldSerialize() : false;
  }
  #endregion

} // End of FileAttachment

} // end of namespace
