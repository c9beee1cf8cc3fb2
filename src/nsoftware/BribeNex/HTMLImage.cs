/*
 * Gives HTMLImage a public, property-based face over a single engine TextEntry, mapping File to
 * the entry's label, ImageType to its source and Id to the source read through the TextTriplet
 * type. An instance either creates its own entry or, through the internal constructor, adopts one
 * the engine already has, which Unwrap hands back unchanged. Clone copies the inner entry, and
 * Dispose releases it and clears the field.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace nsoftware.BribeNex {
  /// <summary>
  /// Wraps an engine TextEntry; each property forwards to it and rethrows the engine's
  /// ProtocolException as BribeNexException.
  /// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class HTMLImage : ICloneable, IDisposable, FileTransfer.IDescriptiveProps {
    /// <summary>
    /// Set by every constructor and cleared by Dispose; once null, the properties and Clone fail
    /// with NullReferenceException, while the descriptive-props methods fall back to their
    /// defaults.
    /// </summary>
    private FileTransfer.TextEntry obj;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public HTMLImage() {

      obj = null;

      obj = new FileTransfer.TextEntry();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public HTMLImage(String file) {

      obj = null;

      obj = new FileTransfer.TextEntry(file);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal HTMLImage(FileTransfer.TextEntry obj) {

      this.obj = null;

      // The given entry is adopted, not copied, so the engine and this wrapper see the same
      // changes.
      this.obj = obj;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal FileTransfer.TextEntry Unwrap() {
      // Returns the live inner entry, letting engine code work on it directly.
      return obj;
    }

    [DefaultValue("")]
    public String File {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        try {
          return obj.GetLabel();
        }
        catch (FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set {
        try {
          obj.SetLabel(value);
        }
        catch (FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }

    [DefaultValue("")]
    public String Id {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        try {
          // Id reads the source through a cast to TextTriplet; if the entry is not one, the
          // InvalidCastException is not caught and escapes unconverted.
          return ((FileTransfer.TextTriplet) obj).GetSource();
        }
        catch (FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set {
        try {
          ((FileTransfer.TextTriplet) obj).SetSource(value);
        }
        catch (FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }

    [DefaultValue("")]
    public String ImageType {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get {
        try {
          // ImageType and Id both call a method named GetSource, but on different static types:
          // TextEntry here and TextTriplet for Id.
          return obj.GetSource();
        }
        catch (FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set {
        try {
          obj.SetSource(value);
        }
        catch (FileTransfer.ProtocolException ex) {
          throw new BribeNexException(ex);
        }
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Dispose() {
      // Only an entry that implements IDisposable is disposed; the field is cleared either way, so
      // a second Dispose does nothing.
      if (null != obj && obj is IDisposable) {
        ((IDisposable) obj).Dispose();
      }
      obj = null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public object Clone() {
      // Wraps the copy returned by TextEntry.Clone rather than the original entry.
      return new HTMLImage((FileTransfer.TextEntry) obj.Clone());
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public String[] GetDescriptiveProps()
    {
      if(obj is FileTransfer.IDescriptiveProps)
        return ((FileTransfer.IDescriptiveProps) obj).GetDescriptiveProps();
      // An entry without IDescriptiveProps contributes no properties and, below, asks for no
      // serialization.
      return new String[0];
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool GetShouldSerialize()
    {
      if(obj is FileTransfer.IDescriptiveProps)
        return ((FileTransfer.IDescriptiveProps) obj).GetShouldSerialize();
      
      return false;
    }
  }
}
