using System;
using System.ComponentModel;
using service = FileTransfer;

namespace nsoftware.BribeNex {
	public delegate void WebuploadConnectedEventHandler(object sender, WebuploadConnectedEventArgs e);
    /// <summary>
    ///  This event is fired immediately after a connection completes (whether successfully or not).
    /// 
    /// 
    /// </summary>
    public class WebuploadConnectedEventArgs : EventArgs {
        /// <summary>
        /// Charset is internal. Only the component sets it, and only derived text uses it.
        /// </summary>
        internal string Charset;

        internal int _StatusCode;
        public int StatusCode {
            get {
                return _StatusCode;
            }
        }
        internal string _Description;
        public string Description {
            get {
                return _Description;
            }
        }

        /// <summary>
        /// Every field starts at its null or zero default until the component fills it in before
        /// raising the event.
        /// </summary>
        public WebuploadConnectedEventArgs() {
            Charset = null;
            _StatusCode = 0;
            _Description = null;
        }
    }

	public delegate void WebuploadConnectionStatusEventHandler(object sender, WebuploadConnectionStatusEventArgs e);
    /// <summary>
    ///  This event is fired to indicate changes in the connection state.
    /// 
    /// The ConnectionEvent parameter describes the event that occurred. Possible values are INITIATING_CONNECTION, RESOLVING_HOST, HOST_RESOLVED and CONNECTED.
    /// </summary>
    public class WebuploadConnectionStatusEventArgs : EventArgs {
        internal string Charset;

        /// <summary>
        /// The class summary names the possible values: INITIATING_CONNECTION, RESOLVING_HOST,
        /// HOST_RESOLVED and CONNECTED.
        /// </summary>
        internal string _ConnectionEvent;
        public string ConnectionEvent {
            get {
                return _ConnectionEvent;
            }
        }
        internal int _StatusCode;
        public int StatusCode {
            get {
                return _StatusCode;
            }
        }
        internal string _Description;
        public string Description {
            get {
                return _Description;
            }
        }

        public WebuploadConnectionStatusEventArgs() {
            Charset = null;
            _ConnectionEvent = null;
            _StatusCode = 0;
            _Description = null;
        }
    }

	public delegate void WebuploadDisconnectedEventHandler(object sender, WebuploadDisconnectedEventArgs e);
    /// <summary>
    ///  This event is fired after the connection is closed.
    /// 
    /// The StatusCode and Description parameters provide an indication as to why the connection was closed.
    /// </summary>
    public class WebuploadDisconnectedEventArgs : EventArgs {
        internal string Charset;

        /// <summary>
        /// StatusCode and Description explain why the connection was closed.
        /// </summary>
        internal int _StatusCode;
        public int StatusCode {
            get {
                return _StatusCode;
            }
        }
        internal string _Description;
        public string Description {
            get {
                return _Description;
            }
        }

        public WebuploadDisconnectedEventArgs() {
            Charset = null;
            _StatusCode = 0;
            _Description = null;
        }
    }

	public delegate void WebuploadEndTransferEventHandler(object sender, WebuploadEndTransferEventArgs e);
    /// <summary>
    ///  This event is fired when the Webform has completed transferring a document.
    /// 
    /// The transfer is completed when an entire document or document part has been sent or received by the component. Document parts are sent or received when the user is uploading a document in several parts. The Direction parameter tells whether the document was received or sent.
    /// </summary>
    public class WebuploadEndTransferEventArgs : EventArgs {
        internal string Charset;

        /// <summary>
        /// Direction starts at zero. The class summary says it tells whether the document was sent
        /// or received.
        /// </summary>
        internal int _Direction;
        public int Direction {
            get {
                return _Direction;
            }
        }

        public WebuploadEndTransferEventArgs() {
            Charset = null;
            _Direction = 0;
        }
    }

	public delegate void WebuploadErrorEventHandler(object sender, WebuploadErrorEventArgs e);
    /// <summary>
    ///  Information about errors during data delivery.
    /// 
    /// This event notifies the application of errors instead of firing an exception.
    /// </summary>
    public class WebuploadErrorEventArgs : EventArgs {
        internal string Charset;

        /// <summary>
        /// Errors arrive through this event instead of being thrown, so a handler that ignores it
        /// hides the failure.
        /// </summary>
        internal int _ErrorCode;
        public int ErrorCode {
            get {
                return _ErrorCode;
            }
        }
        internal string _Description;
        public string Description {
            get {
                return _Description;
            }
        }

        public WebuploadErrorEventArgs() {
            Charset = null;
            _ErrorCode = 0;
            _Description = null;
        }
    }

	public delegate void WebuploadHeaderEventHandler(object sender, WebuploadHeaderEventArgs e);
    /// <summary>
    ///  This event is fired every time a header line comes in.
    /// 
    /// Field and Value are the header name and value. Note that for multi-line header fields, this event will fire multiple times (once per line) with the same field name appearing multiple times.
    /// </summary>
    public class WebuploadHeaderEventArgs : EventArgs {
        internal string Charset;

        /// <summary>
        /// A header spread over several lines raises one event per line, each with the same Field,
        /// so handlers must join or tolerate repeated fields.
        /// </summary>
        internal string _Field;
        public string Field {
            get {
                return _Field;
            }
        }
        internal string _Value;
        public string Value {
            get {
                return _Value;
            }
        }

        public WebuploadHeaderEventArgs() {
            Charset = null;
            _Field = null;
            _Value = null;
        }
    }

	public delegate void WebuploadRedirectEventHandler(object sender, WebuploadRedirectEventArgs e);
    /// <summary>
    ///  Fired when a redirect is received from the server.
    /// 
    /// The event contains the redirect Location given by the server. You may also use the Accept property to provide feedback on it.
    /// </summary>
    public class WebuploadRedirectEventArgs : EventArgs {
        internal string Charset;

        internal string _Location;
        public string Location {
            get {
                return _Location;
            }
        }
        /// <summary>
        /// Accept is the only member a handler can change. It starts false, so a redirect is
        /// accepted only if a handler sets it to true.
        /// </summary>
        internal bool _Accept;
        public bool Accept {
            get {
                return _Accept;
            }
            set {
                _Accept = value;
            }
        }

        public WebuploadRedirectEventArgs() {
            Charset = null;
            _Location = null;
            _Accept = false;
        }
    }

	public delegate void WebuploadSetCookieEventHandler(object sender, WebuploadSetCookieEventArgs e);
    /// <summary>
    ///  Fires when the Webform receives a cookie in the server's response.
    /// 
    /// This event gives you complete visibility into the cookie being received from the remote host. Note that the attribute is fully parsed into its components, which are returned in the event parameters.
    /// </summary>
    public class WebuploadSetCookieEventArgs : EventArgs {
        internal string Charset;

        internal string _Name;
        public string Name {
            get {
                return _Name;
            }
        }
        internal string _Value;
        public string Value {
            get {
                return _Value;
            }
        }
        internal string _Expires;
        public string Expires {
            get {
                return _Expires;
            }
        }
        internal string _Domain;
        public string Domain {
            get {
                return _Domain;
            }
        }
        internal string _Path;
        public string Path {
            get {
                return _Path;
            }
        }
        /// <summary>
        /// Secure is false by default and becomes true only when the component parses the flag from
        /// the cookie.
        /// </summary>
        internal bool _Secure;
        public bool Secure {
            get {
                return _Secure;
            }
        }

        public WebuploadSetCookieEventArgs() {
            Charset = null;
            _Name = null;
            _Value = null;
            _Expires = null;
            _Domain = null;
            _Path = null;
            _Secure = false;
        }
    }

	public delegate void WebuploadStartTransferEventHandler(object sender, WebuploadStartTransferEventArgs e);
    /// <summary>
    ///  This event is fired when the Webform is beginning to transfer a document.
    /// 
    /// The transfer is considered to have started when the client has either accepted an incoming document or begun to send an outgoing document. The starting of a transfer can be followed by the transfer of information which can be seen in the Transfer event.  A Transfer event is fired in every event loop (there are some exceptions of course) while the transfer is taking place. The StartTransfer and Transfer events are paired with an EndTransfer event indicating the end of the transfer.  At this point no more transfers can take place within the same connection unless the transportable is a CGI tranportable. The Direction parameter tells whether the document is being received or sent.
    /// </summary>
    public class WebuploadStartTransferEventArgs : EventArgs {
        internal string Charset;

        /// <summary>
        /// Direction starts at zero and uses the same meaning as in the matching EndTransfer event.
        /// </summary>
        internal int _Direction;
        public int Direction {
            get {
                return _Direction;
            }
        }

        public WebuploadStartTransferEventArgs() {
            Charset = null;
            _Direction = 0;
        }
    }

	public delegate void WebuploadStatusEventHandler(object sender, WebuploadStatusEventArgs e);
    /// <summary>
    ///  Reports the server's response to a request.
    /// 
    /// Status events are fired every time the server's response contains a status line, which tells whether HTTP requests and responses were successfully processed.
    /// </summary>
    public class WebuploadStatusEventArgs : EventArgs {
        internal string Charset;

        /// <summary>
        /// HTTPVersion comes from the status line of the server's response.
        /// </summary>
        internal string _HTTPVersion;
        public string HTTPVersion {
            get {
                return _HTTPVersion;
            }
        }
        internal int _StatusCode;
        public int StatusCode {
            get {
                return _StatusCode;
            }
        }
        internal string _Description;
        public string Description {
            get {
                return _Description;
            }
        }

        public WebuploadStatusEventArgs() {
            Charset = null;
            _HTTPVersion = null;
            _StatusCode = 0;
            _Description = null;
        }
    }

	public delegate void WebuploadTransferEventHandler(object sender, WebuploadTransferEventArgs e);
    /// <summary>
    ///  Fired while a document transfer is in progress.
    /// 
    /// Once the connection is complete and the <i>Upload</i> method is called, the component fires several Transfer events, one after each block of data is sent. 
    /// The <i>BytesTransferred</i> event parameter tells how many bytes have been sent so far.    <i>Text</i> or <i>TextB</i> contains the data sent since the last <i>Transfer</i> event fired.
    /// </summary>
    public class WebuploadTransferEventArgs : EventArgs {
        internal string Charset;

        internal int _Direction;
        public int Direction {
            get {
                return _Direction;
            }
        }
        internal long _BytesTransferred;
        public long BytesTransferred {
            get {
                return _BytesTransferred;
            }
        }
        /// <summary>
        /// PercentDone starts at zero here, and the component fills it in before raising the event.
        /// </summary>
        internal int _PercentDone;
        public int PercentDone {
            get {
                return _PercentDone;
            }
        }
        internal byte[] _TextB;
        public byte[] TextB {
            get {
                return _TextB;
            }
        }
        /// <summary>
        /// TextB holds the data sent since the previous Transfer event, not the running total.
        /// BytesTransferred gives the total.
        /// </summary>
        public string Text {
            get {
                // Text is not stored. It is decoded from TextB with Charset on every read, so
                // callers that read it repeatedly should keep the result.
                return service.TextCodec.DecodeText(TextB, Charset);
            }
        }

        public WebuploadTransferEventArgs() {
            Charset = null;
            _Direction = 0;
            _BytesTransferred = 0;
            _PercentDone = 0;
            _TextB = null;
        }
    }

	public delegate void WebuploadUploadProgressEventHandler(object sender, WebuploadUploadProgressEventArgs e);
    /// <summary>
    ///  This event is fired whenever document data is written to the server.
    /// 
    /// Since document uploads may contain a very large amount of data, you can use this event to monitor the upload progress. Note that PercentDone will always be -1 unless the total size is known.
    /// </summary>
    public class WebuploadUploadProgressEventArgs : EventArgs {
        internal string Charset;

        /// <summary>
        /// The class summary says this value stays at -1 unless the total upload size is known, so
        /// handlers must allow a negative value.
        /// </summary>
        internal int _PercentDone;
        public int PercentDone {
            get {
                return _PercentDone;
            }
        }

        public WebuploadUploadProgressEventArgs() {
            Charset = null;
            _PercentDone = 0;
        }
    }

    /// <summary>
    /// Type information editor for AboutDialog.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutWebformTypeEditor : service.TypeEditorBase {

        /// <summary>
        /// The fixed first argument is passed on unchanged to the base editor, which performs the
        /// edit.
        /// </summary>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value) {
			return base.EditValue(49, context, provider, value);
		}
	}

    /// <summary>
    /// License provider for the Webform custom control.
    /// </summary>
    internal sealed class WebformExtraValues : LicenseProvider {

        
		/// <summary>
		/// The license is resolved in two stages. At runtime a key saved in the license context is
		/// tried first. If that yields nothing, the saved key store is consulted. A null context
		/// gives no license at all.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions) {
    
            int k = 0;
			service.LicenseKey lic = null;

            if (context == null) {
                return null;
            }
			       
            // Only runtime usage reads the key saved in the context. At design time the code goes
            // straight to the key store below.
            if (context != null && context.UsageMode == LicenseUsageMode.Runtime) {
					string key = context.GetSavedLicenseKey(type, null);
					if (key != null) {
						// The saved key is joined with a string-table suffix before it becomes
						// bytes. Encoding.Default is the system code page, so any non-ASCII
						// character in the key produces bytes that depend on the machine's
						// settings.
						byte[] kBArr = System.Text.Encoding.Default.GetBytes(key + StringTable.StringTable.Get(6876));
						lic = new service.LicenseKey(kBArr);
						// The instance being licensed must be a non-null Webform. Any other type
						// fails the cast, and a null instance fails on the assignment.
						Webform c = (Webform)instance; //Must match main class
						// The raw saved key, without the suffix, is handed back to the control so
						// it can read its own runtime license.
						c.RuntimeLicense = key;
					}
					
					if (lic != null) {
						return lic;
					}
					
			}
					
			// This stage is reached at design time, or at runtime when the context holds no saved
			// key.
			if (lic == null) {
				String licfile = null;
				// Any failure while reading the store is discarded, so a missing or unreadable
				// store behaves the same as an empty one.
				try {
					licfile = service.LicenseStore.GetSavedKey(49, type, ref k);	
				}
				catch (Exception) {}
				// A key that was found is saved into the context so later runtime calls can take
				// the first branch.
				if (licfile != null) {
					context.SetSavedLicenseKey(type, licfile);
				}
				// A key built from null is returned here whether or not the store supplied a key.
				return new service.LicenseKey(null);
			}
			return null;
        }
    }
}
