/*
 * Wraps a FileTransfer.TriplePart as a mailbox object whose three string properties read the
 * part's first, second and third values as Name, Separator and Flags. Each read turns a
 * FileTransfer.ProtocolException into a BribeNexException, so callers see one exception type.
 * Clone copies the inner part, and Dispose releases it and clears the reference.
 */
namespace nsoftware.BribeNex {
using System;
using System.ComponentModel;

[TypeConverter(typeof(ExpandableObjectConverter))]
public class Mailbox : ICloneable, IDisposable, FileTransfer.IDescriptiveProps {
  /// <summary>
  /// Either created empty by the public constructor or supplied by internal code; Dispose sets it
  /// to null.
  /// </summary>
  private FileTransfer.TriplePart inner;
  
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public Mailbox() {

    inner = null;
    inner = new FileTransfer.TriplePart();
  }


  /// <summary>
  /// Keeps the given part by reference, so the caller and this object share it.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal Mailbox(FileTransfer.TriplePart obj) {

    inner = null;
    this.inner = obj;
  }


  /// <summary>
  /// Hands internal code the wrapped part itself, not a copy.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal 
  FileTransfer.TriplePart Unwrap() {
    FileTransfer.TriplePart result;
    
    result = inner;
    return result;
  }
  
  
    /// <summary>
    /// Reads the third value of the wrapped part.
    /// </summary>
    [DefaultValue("")]
    public string Flags {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get {
      string result;
      
      try {
        result = inner.GetThird();
        
      }
      
      catch (FileTransfer.ProtocolException ex) {
        throw new BribeNexException(ex);
        
      }
      return result;
    }
  }

  
    /// <summary>
    /// Reads the first value of the wrapped part.
    /// </summary>
    [DefaultValue("")]
    public string Name {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get {
      string result;
      
      try {
        result = inner.GetFirst();
        
      }
      
      catch (FileTransfer.ProtocolException ex) {
        throw new BribeNexException(ex);
        
      }
      return result;
    }
  }

  
    /// <summary>
    /// Reads the second value of the wrapped part.
    /// </summary>
    [DefaultValue("")]
    public string Separator {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
get {
      string result;
      
      try {
        result = inner.GetSecond();
        
      }
      
      catch (FileTransfer.ProtocolException ex) {
        throw new BribeNexException(ex);
        
      }
      return result;
    }
  }

  /// <summary>
  /// Disposes the inner part only when it implements IDisposable, then clears the field in every
  /// case. A second call therefore finds null and skips the disposal.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void Dispose() {

    if (inner != null & (object)inner is IDisposable) {
      ((IDisposable)(object)inner).Dispose();
      
    }
    inner = null;
    
  }
  
  /// <summary>
  /// The new Mailbox wraps a clone of the inner part, so the two objects do not share it.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public object Clone() {
    object result;
    
    result = new Mailbox((FileTransfer.TriplePart)inner.Clone());
    return result;
  }
  

  /// <summary>
  /// Falls back to an empty array when the inner part does not implement
  /// FileTransfer.IDescriptiveProps. This also happens after Dispose, because a null reference
  /// fails the is test.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
public string[] GetDescriptiveProps() {
    string[] result;
    
    result = (object)inner is FileTransfer.IDescriptiveProps ? ((FileTransfer.IDescriptiveProps)(object)inner).GetDescriptiveProps() : new string[] {  };
    return result;
  }
  
  /// <summary>
  /// Likewise returns false when the inner part lacks the interface or has been cleared by Dispose.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  [EditorBrowsable(EditorBrowsableState.Never)]
public bool GetShouldSerialize() {
    bool result;
    
    result = (object)inner is FileTransfer.IDescriptiveProps ? ((FileTransfer.IDescriptiveProps)(object)inner).GetShouldSerialize() : false;
    return result;
  }
}

}
