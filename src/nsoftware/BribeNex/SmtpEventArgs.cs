/*
 * Argument objects for the SMTP component's events, one class per event. Each keeps its data in
 * internal fields that code elsewhere in the assembly fills in before raising the event. The
 * fields are exposed through get-only properties, so handlers can read the values but never change
 * them. Every class also carries an internal Charset field with no public accessor, and each
 * constructor resets all fields to null or zero.
 */
namespace nsoftware.BribeNex {
using FileTransfer;
using System;

/// <include file='help.xml' path='help/doc[@for="SmtpConnectionStatusEventArgs"]/*' />
public class SmtpConnectionStatusEventArgs : EventArgs {

  #region Constructor

  /// <summary>
  /// The constructor.
  /// </summary>
  public SmtpConnectionStatusEventArgs() {
    // These assignments match the runtime's default field values, so a new instance reports no
    // event, status 0 and no description until its fields are set.
    Charset = null;
    _ConnectionEvent = null;
    _StatusCode = 0;
    _Description = null;
  }
  #endregion

  /// <summary>
  /// Nothing in these classes reads Charset; it is cleared in every constructor like the other
  /// fields.
  /// </summary>
  internal String Charset;
  internal String _ConnectionEvent;
  /// <include file='help.xml' path='help/doc[@for="SmtpConnectionStatusEventArgs.ConnectionEvent"]/*' />
  public String ConnectionEvent {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      // Copying the field into a local and returning it gives the same result as returning the
      // field directly; NoInlining keeps the getter a real method call.
      String value = _ConnectionEvent;
      return value;
    }
  }
  
  /// <summary>
  /// The status stays 0 until it is set, so 0 is also what an unfilled instance reports.
  /// </summary>
  internal int _StatusCode;
  /// <include file='help.xml' path='help/doc[@for="SmtpConnectionStatusEventArgs.StatusCode"]/*' />
  public int StatusCode {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      int value = _StatusCode;
      return value;
    }
  }
  
  internal String _Description;
  /// <include file='help.xml' path='help/doc[@for="SmtpConnectionStatusEventArgs.Description"]/*' />
  public String Description {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      // Description is returned as stored, which may be null when no text was set.
      String value = _Description;
      return value;
    }
  }
  
}

/// <include file='help.xml' path='help/doc[@for="SmtpEndTransferEventArgs"]/*' />
public class SmtpEndTransferEventArgs : EventArgs {

  #region Constructor

  /// <summary>
  /// The constructor.
  /// </summary>
  public SmtpEndTransferEventArgs() {
    Charset = null;
    // Direction is a plain int; nothing in these classes limits or names its values.
    _Direction = 0;
  }
  #endregion

  internal String Charset;
  internal int _Direction;
  /// <include file='help.xml' path='help/doc[@for="SmtpEndTransferEventArgs.Direction"]/*' />
  public int Direction {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      int value = _Direction;
      // Each getter reads the field once into a local, so the value returned is the one held at
      // that moment.
      return value;
    }
  }
  
}

/// <include file='help.xml' path='help/doc[@for="SmtpErrorEventArgs"]/*' />
public class SmtpErrorEventArgs : EventArgs {

  #region Constructor

  /// <summary>
  /// The constructor.
  /// </summary>
  public SmtpErrorEventArgs() {
    Charset = null;
    // A fresh instance reports error code 0 and a null description.
    _ErrorCode = 0;
    _Description = null;
  }
  #endregion

  internal String Charset;
  internal int _ErrorCode;
  /// <include file='help.xml' path='help/doc[@for="SmtpErrorEventArgs.ErrorCode"]/*' />
  public int ErrorCode {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      int value = _ErrorCode;
      return value;
    }
  }
  
  internal String _Description;
  /// <include file='help.xml' path='help/doc[@for="SmtpErrorEventArgs.Description"]/*' />
  public String Description {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      String value = _Description;
      return value;
    }
  }
  
}

/// <include file='help.xml' path='help/doc[@for="SmtpExpandEventArgs"]/*' />
public class SmtpExpandEventArgs : EventArgs {

  #region Constructor

  /// <summary>
  /// The constructor.
  /// </summary>
  public SmtpExpandEventArgs() {
    Charset = null;
    // Address is null until assembly code assigns it, so handlers should allow for null.
    _Address = null;
  }
  #endregion

  internal String Charset;
  internal String _Address;
  /// <include file='help.xml' path='help/doc[@for="SmtpExpandEventArgs.Address"]/*' />
  public String Address {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      String value = _Address;
      return value;
    }
  }
  
}

/// <include file='help.xml' path='help/doc[@for="SmtpPITrailEventArgs"]/*' />
public class SmtpPITrailEventArgs : EventArgs {

  #region Constructor

  /// <summary>
  /// The constructor.
  /// </summary>
  public SmtpPITrailEventArgs() {
    Charset = null;
    _Direction = 0;
    // Direction starts at 0 and Message at null; the getters return exactly what was stored.
    _Message = null;
  }
  #endregion

  internal String Charset;
  internal int _Direction;
  /// <include file='help.xml' path='help/doc[@for="SmtpPITrailEventArgs.Direction"]/*' />
  public int Direction {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      int value = _Direction;
      return value;
    }
  }
  
  internal String _Message;
  /// <include file='help.xml' path='help/doc[@for="SmtpPITrailEventArgs.Message"]/*' />
  public String Message {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      // Message may be null when unset; the getter does not substitute an empty string.
      String value = _Message;
      return value;
    }
  }
  
}

/// <include file='help.xml' path='help/doc[@for="SmtpStartTransferEventArgs"]/*' />
public class SmtpStartTransferEventArgs : EventArgs {

  #region Constructor

  /// <summary>
  /// The constructor.
  /// </summary>
  public SmtpStartTransferEventArgs() {
    Charset = null;
    // Only Direction is carried; like the end-transfer arguments, the class holds nothing else
    // besides Charset.
    _Direction = 0;
  }
  #endregion

  internal String Charset;
  internal int _Direction;
  /// <include file='help.xml' path='help/doc[@for="SmtpStartTransferEventArgs.Direction"]/*' />
  public int Direction {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      int value = _Direction;
      return value;
    }
  }
  
}

/// <include file='help.xml' path='help/doc[@for="SmtpTransferEventArgs"]/*' />
public class SmtpTransferEventArgs : EventArgs {

  #region Constructor

  /// <summary>
  /// The constructor.
  /// </summary>
  public SmtpTransferEventArgs() {
    Charset = null;
    _Direction = 0;
    _BytesTransferred = 0;
    // PercentDone and BytesTransferred are kept as separate fields, and neither is derived from
    // the other here.
    _PercentDone = 0;
  }
  #endregion

  internal String Charset;
  internal int _Direction;
  /// <include file='help.xml' path='help/doc[@for="SmtpTransferEventArgs.Direction"]/*' />
  public int Direction {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      int value = _Direction;
      return value;
    }
  }
  
  /// <summary>
  /// BytesTransferred is a long, so counts past int.MaxValue fit: 3,000,000,000 bytes would
  /// overflow an int, whose limit is 2,147,483,647, but is held exactly here.
  /// </summary>
  internal long _BytesTransferred;
  /// <include file='help.xml' path='help/doc[@for="SmtpTransferEventArgs.BytesTransferred"]/*' />
  public long BytesTransferred {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      long value = _BytesTransferred;
      return value;
    }
  }
  
  /// <summary>
  /// PercentDone is stored as given; nothing here clamps it to any range, and it starts at 0.
  /// </summary>
  internal int _PercentDone;
  /// <include file='help.xml' path='help/doc[@for="SmtpTransferEventArgs.PercentDone"]/*' />
  public int PercentDone {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    get {
      int value = _PercentDone;
      return value;
    }
  }
  
}
}
