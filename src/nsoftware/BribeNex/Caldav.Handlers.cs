/*
 * Declares the delegate types for the Caldav component's thirteen events, each taking the raising
 * component as sender and a matching Caldav event-args object. The event accessors and Fire
 * methods in the other part of the class store and invoke delegates of exactly these types.
 */
using FileTransfer;

namespace nsoftware.BribeNex {
   public partial class Caldav : System.ComponentModel.Component {
      #region OnConnectedHandler

      public delegate void OnConnectedHandler(object sender, CaldavConnectedEventArgs e);


      #endregion

      #region OnConnectionStatusHandler

      public delegate void OnConnectionStatusHandler(object sender, CaldavConnectionStatusEventArgs e);


      #endregion

      #region OnDisconnectedHandler

      public delegate void OnDisconnectedHandler(object sender, CaldavDisconnectedEventArgs e);


      #endregion

      #region OnEndTransferHandler

      public delegate void OnEndTransferHandler(object sender, CaldavEndTransferEventArgs e);


      #endregion

      #region OnErrorHandler

      /// <summary>
      /// Error handlers are also invoked when any other event's handler throws, so they should not
      /// assume a network failure.
      /// </summary>
      public delegate void OnErrorHandler(object sender, CaldavErrorEventArgs e);


      #endregion

      #region OnEventDetailsHandler

      public delegate void OnEventDetailsHandler(object sender, CaldavEventDetailsEventArgs e);


      #endregion

      #region OnFreeBusyHandler

      public delegate void OnFreeBusyHandler(object sender, CaldavFreeBusyEventArgs e);


      #endregion

      #region OnHeaderHandler

      public delegate void OnHeaderHandler(object sender, CaldavHeaderEventArgs e);


      #endregion

      #region OnRedirectHandler

      /// <summary>
      /// Handlers of this type may set Accept on the args; FireRedirect copies that value back to
      /// the caller once the handlers return.
      /// </summary>
      public delegate void OnRedirectHandler(object sender, CaldavRedirectEventArgs e);


      #endregion

      #region OnSetCookieHandler

      public delegate void OnSetCookieHandler(object sender, CaldavSetCookieEventArgs e);


      #endregion

      #region OnStartTransferHandler

      public delegate void OnStartTransferHandler(object sender, CaldavStartTransferEventArgs e);


      #endregion

      #region OnStatusHandler

      public delegate void OnStatusHandler(object sender, CaldavStatusEventArgs e);


      #endregion

      #region OnTransferHandler

      public delegate void OnTransferHandler(object sender, CaldavTransferEventArgs e);


      #endregion

   }
}
