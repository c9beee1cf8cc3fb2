using System;
namespace nsoftware.BribeNex {

   /// <summary>
   /// The EventArgs object for the OnConnected event of nsoftware.BribeNex.Caldav.
   /// </summary>
   /// <remarks>
   /// This event fires immediately after a connection completes (or fails).
   /// </remarks>
   public class CaldavConnectedEventArgs : EventArgs {
      /// <summary>
      /// Set by the component before the handler runs; it holds the session charset and is null or
      /// empty when none is set.
      /// </summary>
      public string Charset;

      /// <summary>
      /// The status code of the operation.
      /// </summary>
      /// <remarks>
      /// This is the status code reported by the operation performed before connecting to a remote host. 
      /// If blank, this property is not available.
      /// </remarks>
      public int StatusCode {
         get {return _StatusCode;}
      }
      protected int _StatusCode;
      
      /// <summary>
      /// A description of the status code.
      /// </summary>
      /// <remarks>
      /// This is the verbose from the status code reported by the server before connecting to a remote host.
      /// </remarks>
      public string Description {
         get {return _Description;}
      }
      protected string _Description;
      

      public CaldavConnectedEventArgs(int statusCode, string description) {
         _StatusCode = statusCode;
         _Description = description;
         
      }
   }
   
   /// <summary>
   /// The EventArgs object for the OnConnectionStatus event of nsoftware.BribeNex.Caldav.
   /// </summary>
   /// <remarks>
   /// This event is fired to indicate changes in connection state.
   /// </remarks>
   public class CaldavConnectionStatusEventArgs : EventArgs {
      public string Charset;

      /// <summary>
      /// The connection event.
      /// </summary>
      /// <remarks>
      /// This is the event performed or detected by the Caldav control. If blank, this event is not available.
      /// </remarks>
      public string ConnectionEvent {
         get {return _ConnectionEvent;}
      }
      protected string _ConnectionEvent;
      
      /// <summary>
      /// The status code of the connection event.
      /// </summary>
      /// <remarks>
      /// This is the numeric code reported by the operation performed before connecting to a remote host. 
      /// If blank, this property is not available.
      /// </remarks>
      public int StatusCode {
         get {return _StatusCode;}
      }
      protected int _StatusCode;
      
      /// <summary>
      /// A description of the status code.
      /// </summary>
      /// <remarks>
      /// If blank, this property is not available.
      /// </remarks>
      public string Description {
         get {return _Description;}
      }
      protected string _Description;
      

      public CaldavConnectionStatusEventArgs(string connectionEvent, int statusCode, string description) {
         _ConnectionEvent = connectionEvent;
         _StatusCode = statusCode;
         _Description = description;
         
      }
   }
   
   /// <summary>
   /// The EventArgs object for the OnDisconnected event of nsoftware.BribeNex.Caldav.
   /// </summary>
   /// <remarks>
   /// This event is fired when a connection is closed.
   /// </remarks>
   public class CaldavDisconnectedEventArgs : EventArgs {
      public string Charset;

      /// <summary>
      /// The status code of the operation.
      /// </summary>
      /// <remarks>
      /// This is the status code reported by the server. 
      /// </remarks>
      public int StatusCode {
         get {return _StatusCode;}
      }
      protected int _StatusCode;
      
      /// <summary>
      /// A description of the status code.
      /// </summary>
      /// <remarks>
      /// This is the verbose from of the status code reported. 
      /// </remarks>
      public string Description {
         get {return _Description;}
      }
      protected string _Description;
      

      public CaldavDisconnectedEventArgs(int statusCode, string description) {
         _StatusCode = statusCode;
         _Description = description;
         
      }
   }
   
   /// <summary>
   /// The EventArgs object for the OnEndTransfer event of nsoftware.BribeNex.Caldav.
   /// </summary>
   /// <remarks>
   /// This event is fired when a document finishes transferring.
   /// </remarks>
   public class CaldavEndTransferEventArgs : EventArgs {
      public string Charset;

      /// <summary>
      /// The direction of the transfer.
      /// </summary>
      /// <remarks>
      /// The direction of the transfer.
      /// </remarks>
      public int Direction {
         get {return _Direction;}
      }
      protected int _Direction;
      

      public CaldavEndTransferEventArgs(int direction) {
         _Direction = direction;
         
      }
   }
   
   /// <summary>
   /// The EventArgs object for the OnError event of nsoftware.BribeNex.Caldav.
   /// </summary>
   /// <remarks>
   /// Fired when information is available about errors during data delivery.
   /// </remarks>
   public class CaldavErrorEventArgs : EventArgs {
      public string Charset;

      /// <summary>
      /// The error code.
      /// </summary>
      public int ErrorCode {
         get {return _ErrorCode;}
      }
      protected int _ErrorCode;
      
      /// <summary>
      /// The error description.
      /// </summary>
      public string Description {
         get {return _Description;}
      }
      protected string _Description;
      

      public CaldavErrorEventArgs(int errorCode, string description) {
         _ErrorCode = errorCode;
         _Description = description;
         
      }
   }
   
   /// <summary>
   /// The EventArgs object for the OnEventDetails event of nsoftware.BribeNex.Caldav.
   /// </summary>
   /// <remarks>
   /// This event is fired for each calendar event received.
   /// </remarks>
   public class CaldavEventDetailsEventArgs : EventArgs {
      public string Charset;

      /// <summary>
      /// Location of the event resource.
      /// </summary>
      /// <remarks>
      /// This property is the URI of the resource being reported on. 
      /// </remarks>
      public string ResourceURI {
         get {return _ResourceURI;}
      }
      protected string _ResourceURI;
      
      /// <summary>
      /// The WebDAV-style response status.
      /// </summary>
      public string ResponseStatus {
         get {return _ResponseStatus;}
      }
      protected string _ResponseStatus;
      
      /// <summary>
      /// The current version of the entity tag of the requested resource.
      /// </summary>
      public string ETag {
         get {return _ETag;}
      }
      protected string _ETag;
      
      /// <summary>
      /// The calendar event data in iCal (text/calendar) format.
      /// </summary>
      public string CalendarData {
         get {return _CalendarData;}
      }
      protected string _CalendarData;
      

      public CaldavEventDetailsEventArgs(string resourceURI, string responseStatus, string ETag, string calendarData) {
         _ResourceURI = resourceURI;
         _ResponseStatus = responseStatus;
         _ETag = ETag;
         _CalendarData = calendarData;
         
      }
   }
   
   /// <summary>
   /// The EventArgs object for the OnFreeBusy event of nsoftware.BribeNex.Caldav.
   /// </summary>
   /// <remarks>
   /// This event is fired for each Free/Busy element received in the response.
   /// </remarks>
   public class CaldavFreeBusyEventArgs : EventArgs {
      public string Charset;

      /// <summary>
      /// The busy type of the free/busy element.
      /// </summary>
      /// <remarks>
      /// This property is set to the BUSY type specified in the free-busy-time component of the report or calendar.
      /// </remarks>
      public string BusyType {
         get {return _BusyType;}
      }
      protected string _BusyType;
      
      /// <summary>
      /// The busy range of the free/busy element.
      /// </summary>
      /// <remarks>
      /// This property is set to time range in the iCalendar period format, which specifies when the calendar owner is busy or free.
      /// </remarks>
      public string BusyRange {
         get {return _BusyRange;}
      }
      protected string _BusyRange;
      

      public CaldavFreeBusyEventArgs(string busyType, string busyRange) {
         _BusyType = busyType;
         _BusyRange = busyRange;
         
      }
   }
   
   /// <summary>
   /// The EventArgs object for the OnHeader event of nsoftware.BribeNex.Caldav.
   /// </summary>
   /// <remarks>
   /// This event is fired every time a header line comes in.
   /// </remarks>
   public class CaldavHeaderEventArgs : EventArgs {
      public string Charset;

      /// <summary>
      /// This is the header field.
      /// </summary>
      /// <remarks>
      /// This is the part of the header line before the ':'. 
      /// </remarks>
      public string Field {
         get {return _Field;}
      }
      protected string _Field;
      
      /// <summary>
      /// This is the header value.
      /// </summary>
      /// <remarks>
      /// This is the part of the header line after the ':'. 
      /// </remarks>
      public string Value {
         get {return _Value;}
      }
      protected string _Value;
      

      public CaldavHeaderEventArgs(string field, string value) {
         _Field = field;
         _Value = value;
         
      }
   }
   
   /// <summary>
   /// The EventArgs object for the OnRedirect event of nsoftware.BribeNex.Caldav.
   /// </summary>
   /// <remarks>
   /// This event is fired when a redirection is received from the server.
   /// </remarks>
   public class CaldavRedirectEventArgs : EventArgs {
      public string Charset;

      /// <summary>
      /// The target url for the redirection.
      /// </summary>
      public string Location {
         get {return _Location;}
      }
      protected string _Location;
      
      /// <summary>
      /// Indicates if the component should redirect to the new URL.
      /// </summary>
      public bool Accept {
         // Only this property is writable: the component reads it back after the handler returns
         // to decide whether to follow the redirect.
         get {return _Accept;}
         set {_Accept = value;}
      }
      protected bool _Accept;
      

      /// <summary>
      /// The starting value of Accept is the session's default decision, which is kept if the
      /// handler does not change it.
      /// </summary>
      public CaldavRedirectEventArgs(string location, bool accept) {
         _Location = location;
         _Accept = accept;
         
      }
   }
   
   /// <summary>
   /// The EventArgs object for the OnSetCookie event of nsoftware.BribeNex.Caldav.
   /// </summary>
   /// <remarks>
   /// This event is fired for every cookie set by the server.
   /// </remarks>
   public class CaldavSetCookieEventArgs : EventArgs {
      public string Charset;

      /// <summary>
      /// The name of the cookie.
      /// </summary>
      public string Name {
         get {return _Name;}
      }
      protected string _Name;
      
      /// <summary>
      /// The value of the cookie.
      /// </summary>
      public string Value {
         get {return _Value;}
      }
      protected string _Value;
      
      /// <summary>
      /// The expiration date of the cookie.
      /// </summary>
      public string Expires {
         get {return _Expires;}
      }
      protected string _Expires;
      
      /// <summary>
      /// The domain the cookie belongs to.
      /// </summary>
      public string Domain {
         get {return _Domain;}
      }
      protected string _Domain;
      
      /// <summary>
      /// The path the cookie belongs to.
      /// </summary>
      public string Path {
         get {return _Path;}
      }
      protected string _Path;
      
      /// <summary>
      /// True if the cookie is secure.
      /// </summary>
      public bool Secure {
         get {return _Secure;}
      }
      protected bool _Secure;
      

      public CaldavSetCookieEventArgs(string name, string value, string expires, string domain, string path, bool secure) {
         _Name = name;
         _Value = value;
         _Expires = expires;
         _Domain = domain;
         _Path = path;
         _Secure = secure;
         
      }
   }
   
   /// <summary>
   /// The EventArgs object for the OnStartTransfer event of nsoftware.BribeNex.Caldav.
   /// </summary>
   /// <remarks>
   /// This event is fired when a document starts transferring (after the headers).
   /// </remarks>
   public class CaldavStartTransferEventArgs : EventArgs {
      public string Charset;

      /// <summary>
      /// The direction of the transfer.
      /// </summary>
      /// <remarks>
      /// The direction of the transfer.
      /// </remarks>
      public int Direction {
         get {return _Direction;}
      }
      protected int _Direction;
      

      public CaldavStartTransferEventArgs(int direction) {
         _Direction = direction;
         
      }
   }
   
   /// <summary>
   /// The EventArgs object for the OnStatus event of nsoftware.BribeNex.Caldav.
   /// </summary>
   /// <remarks>
   /// This event is fired when the HTTP status line is received from the server.
   /// </remarks>
   public class CaldavStatusEventArgs : EventArgs {
      public string Charset;

      /// <summary>
      /// The http version that the server is using.
      /// </summary>
      public string HTTPVersion {
         get {return _HTTPVersion;}
      }
      protected string _HTTPVersion;
      
      /// <summary>
      /// The status code.
      /// </summary>
      public int StatusCode {
         get {return _StatusCode;}
      }
      protected int _StatusCode;
      
      /// <summary>
      /// The status description.
      /// </summary>
      public string Description {
         get {return _Description;}
      }
      protected string _Description;
      

      public CaldavStatusEventArgs(string HTTPVersion, int statusCode, string description) {
         _HTTPVersion = HTTPVersion;
         _StatusCode = statusCode;
         _Description = description;
         
      }
   }
   
   /// <summary>
   /// The EventArgs object for the OnTransfer event of nsoftware.BribeNex.Caldav.
   /// </summary>
   /// <remarks>
   /// This event is fired while a document transfers (delivers document).
   /// </remarks>
   public class CaldavTransferEventArgs : EventArgs {
      public string Charset;

      /// <summary>
      /// The direction of the transfer.
      /// </summary>
      /// <remarks>
      /// The direction of the transfer.
      /// </remarks>
      public int Direction {
         get {return _Direction;}
      }
      protected int _Direction;
      
      /// <summary>
      /// The number of bytes transferred thus far in the operation.
      /// </summary>
      /// <remarks>
      /// The number of bytes transferred thus far in the operation.
      /// </remarks>
      public long BytesTransferred {
         get {return _BytesTransferred;}
      }
      protected long _BytesTransferred;
      
      /// <summary>
      /// The percent of the data transferred thus far in the operation.  If the total size of the data being transferred is not known, then PercentDone will be -1.
      /// </summary>
      /// <remarks>
      /// The percent of the data transferred thus far in the operation.  If the total size of the data being transferred is not known, then PercentDone will be -1.
      /// </remarks>
      public int PercentDone {
         get {return _PercentDone;}
      }
      protected int _PercentDone;
      
      /// <summary>
      /// The data being transferred.
      /// </summary>
      public byte[] TextB {
         get {return _TextB;}
      }
      protected byte[] _TextB;
      
      /// <summary>
      /// Decoded again on every read, and not cached; use TextB to get the raw bytes.
      /// </summary>
      public string Text {
         get {
            // Decodes with the session's charset when it is set, otherwise as ASCII, so bytes
            // above 127 become '?' when no charset is known. GetEncoding throws for a name it does
            // not recognize, and a null buffer throws in both branches.
            if(Charset != null && Charset.Length > 0) return System.Text.Encoding.GetEncoding(Charset).GetString(_TextB);
            return System.Text.Encoding.ASCII.GetString(_TextB);
         }
      }      

      public CaldavTransferEventArgs(int direction, long bytesTransferred, int percentDone, byte[] text) {
         _Direction = direction;
         _BytesTransferred = bytesTransferred;
         _PercentDone = percentDone;
         _TextB = text;
         
      }
   }
   
}
