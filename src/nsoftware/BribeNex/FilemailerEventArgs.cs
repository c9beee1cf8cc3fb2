/*
 * Event argument classes for the mailer's connection status, error, protocol trail and transfer
 * start, progress and end events. Each exposes read-only public properties backed by internal
 * fields, so only code in the same assembly can fill them after construction. The constructors
 * reset every field to null or zero, which is what a handler reads for any field left unset. Each
 * class also carries an internal Charset that no public property exposes.
 */
using FileTransfer;
using System;

namespace nsoftware.BribeNex {
    public class FilemailerConnectionStatusEventArgs : EventArgs {
    /// <summary>
    /// Stays null unless assembly code assigns it; handlers cannot read it.
    /// </summary>
    internal string Charset;
      internal string _ConnectionEvent;
      public string ConnectionEvent {
        get { return _ConnectionEvent; }
      }

      internal int _StatusCode;
      public int StatusCode {
        get { return _StatusCode; }
      }

      internal string _Description;
      public string Description {
        get { return _Description; }
      }

      public FilemailerConnectionStatusEventArgs() {
        Charset = null;
        _ConnectionEvent = null;
        _StatusCode = 0;
        _Description = null;
      }
    }

    public class FilemailerEndTransferEventArgs : EventArgs {
    internal string Charset;
      /// <summary>
      /// Raw integer with no named values here; its meaning depends on what the raiser stores.
      /// </summary>
      internal int _Direction;
      public int Direction {
        get { return _Direction; }
      }

      public FilemailerEndTransferEventArgs() {
        Charset = null;
        _Direction = 0;
      }
    }

    public class FilemailerErrorEventArgs : EventArgs {
    internal string Charset;
      internal int _ErrorCode;
      public int ErrorCode {
        get { return _ErrorCode; }
      }

      internal string _Description;
      public string Description {
        get { return _Description; }
      }

      public FilemailerErrorEventArgs() {
        Charset = null;
        _ErrorCode = 0;
        _Description = null;
      }
    }

    public class FilemailerPITrailEventArgs : EventArgs {
    internal string Charset;
      internal int _Direction;
      public int Direction {
        get { return _Direction; }
      }

      internal string _Message;
      public string Message {
        get { return _Message; }
      }

      public FilemailerPITrailEventArgs() {
        Charset = null;
        _Direction = 0;
        _Message = null;
      }
    }

    public class FilemailerStartTransferEventArgs : EventArgs {
    internal string Charset;
      internal int _Direction;
      public int Direction {
        get { return _Direction; }
      }

      public FilemailerStartTransferEventArgs() {
        Charset = null;
        _Direction = 0;
      }
    }

    public class FilemailerTransferEventArgs : EventArgs {
    internal string Charset;
      internal int _Direction;
      public int Direction {
        get { return _Direction; }
      }

      /// <summary>
      /// Held as a long so that byte counts past the int range still fit.
      /// </summary>
      internal long _BytesTransferred;
      public long BytesTransferred {
        get { return _BytesTransferred; }
      }

      /// <summary>
      /// Stored separately from BytesTransferred and never computed from it in this class, so it
      /// holds whatever value the raiser sets.
      /// </summary>
      internal int _PercentDone;
      public int PercentDone {
        get { return _PercentDone; }
      }

      public FilemailerTransferEventArgs() {
        Charset = null;
        _Direction = 0;
        _BytesTransferred = 0;
        _PercentDone = 0;
      }
    }
}
