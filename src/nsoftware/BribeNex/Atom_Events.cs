using System.Text;
using System.ComponentModel;

namespace nsoftware.BribeNex {
	/**
	 * The arguments for the OnConnected event of the Atom class.
	 */
	public class AtomConnectedEventArgs {

		/// <summary>
		/// Text encoding name copied from the component just before the event fires. The Text
		/// property decodes the raw bytes with it.
		/// </summary>
		internal string Charset;

		private int m_StatusCode = 0;

		/**
		  *The status code returned by the host.
		*/
		public int StatusCode {
			get {
				return m_StatusCode;
			}
		}
		/// <summary>
		/// Write-only twin of StatusCode. The component fills the value through it, so handlers see
		/// StatusCode as read-only.
		/// </summary>
		public int _StatusCode {
			set {
				m_StatusCode = value;
			}
		}

		private string m_Description = "";

		/**
		  *A description of the status code.
		*/
		public string Description {
			get {
				return m_Description;
			}
		}
		/// <summary>
		/// Write-only twin used by the component to fill Description before the event is raised.
		/// </summary>
		public string _Description {
			set {
				m_Description = value;
			}
		}

	}

	/**
	 * The arguments for the OnConnectionStatus event of the Atom class.
	 */
	public class AtomConnectionStatusEventArgs {

		/// <summary>
		/// Encoding name set by the component when the event is built. Every event argument class
		/// carries it, so all events share one shape.
		/// </summary>
		internal string Charset;

		private string m_ConnectionEvent = "";

		/**
		  *A connection event.
		*/
		public string ConnectionEvent {
			get {
				return m_ConnectionEvent;
			}
		}
		/// <summary>
		/// The component writes ConnectionEvent here. The public getter stays read-only for
		/// handlers.
		/// </summary>
		public string _ConnectionEvent {
			set {
				m_ConnectionEvent = value;
			}
		}

		private int m_StatusCode = 0;

		/**
		  *The status code.
		*/
		public int StatusCode {
			get {
				return m_StatusCode;
			}
		}
		/// <summary>
		/// Write-only setter the component uses to fill StatusCode before the handlers run.
		/// </summary>
		public int _StatusCode {
			set {
				m_StatusCode = value;
			}
		}

		private string m_Description = "";

		/**
		  *A text description for the event.
		*/
		public string Description {
			get {
				return m_Description;
			}
		}
		/// <summary>
		/// Write-only setter the component uses to fill Description before the handlers run.
		/// </summary>
		public string _Description {
			set {
				m_Description = value;
			}
		}

	}

	/**
	 * The arguments for the OnDisconnected event of the Atom class.
	 */
	public class AtomDisconnectedEventArgs {

		internal string Charset;

		private int m_StatusCode = 0;

		/**
		  *The status code returned by the provider of the service.
		*/
		public int StatusCode {
			get {
				return m_StatusCode;
			}
		}
		public int _StatusCode {
			set {
				m_StatusCode = value;
			}
		}

		private string m_Description = "";

		/**
		  *A description of the status code.
		*/
		public string Description {
			get {
				return m_Description;
			}
		}
		public string _Description {
			set {
				m_Description = value;
			}
		}

	}

	/**
	 * The arguments for the OnEndTransfer event of the Atom class.
	 */
	public class AtomEndTransferEventArgs {

		internal string Charset;

		private int m_Direction = 0;

		/**
		  *The direction of the transfer.  
		  */
		public int Direction {
			get {
				return m_Direction;
			}
		}
		/// <summary>
		/// The component fills Direction through this setter. Handlers can only read it.
		/// </summary>
		public int _Direction {
			set {
				m_Direction = value;
			}
		}

	}

	/**
	 * The arguments for the OnError event of the Atom class.
	 */
	public class AtomErrorEventArgs {

		internal string Charset;

		private int m_ErrorCode = 0;

		/**
		  *The error code.
		*/
		public int ErrorCode {
			get {
				return m_ErrorCode;
			}
		}
		/// <summary>
		/// The component fills ErrorCode through this write-only setter before raising OnError.
		/// </summary>
		public int _ErrorCode {
			set {
				m_ErrorCode = value;
			}
		}

		private string m_Description = "";

		/**
		  *A description of the last error.
		*/
		public string Description {
			get {
				return m_Description;
			}
		}
		public string _Description {
			set {
				m_Description = value;
			}
		}

	}

	/**
	 * The arguments for the OnHeader event of the Atom class.
	 */
	public class AtomHeaderEventArgs {

		internal string Charset;

		private string m_Field = "";

		/**
		  *The field name.
		*/
		public string Field {
			get {
				return m_Field;
			}
		}
		/// <summary>
		/// Write-only twin of Field. It is filled once per received header line.
		/// </summary>
		public string _Field {
			set {
				m_Field = value;
			}
		}

		private string m_Value = "";

		/**
		  *The field value.
		*/
		public string Value {
			get {
				return m_Value;
			}
		}
		/// <summary>
		/// Write-only twin of Value. It is filled once per received header line.
		/// </summary>
		public string _Value {
			set {
				m_Value = value;
			}
		}

	}

	/**
	 * The arguments for the OnRedirect event of the Atom class.
	 */
	public class AtomRedirectEventArgs {

		internal string Charset;

		private string m_Location = "";

		/**
		  *The new URL to which the resource has been redirected. 
		  */
		public string Location {
			get {
				return m_Location;
			}
		}
		public string _Location {
			set {
				m_Location = value;
			}
		}

		/// <summary>
		/// Accept is the only read-write member among these argument classes. Its value after the
		/// handlers return is copied back to the caller's flag, so a handler can decide whether the
		/// redirect is followed.
		/// </summary>
		private bool m_Accept = false;

		/**
		  *Determines whether the component should follow the redirection. 
		  */
		public bool Accept {
			get {
				return m_Accept;
			}
			// Handlers set this to decide the redirect. The component reads the final value once
			// every handler has run.
			set {
				m_Accept = value;
			}
		}
		/// <summary>
		/// The component seeds Accept with its current decision before raising the event. Handlers
		/// that leave Accept alone keep that decision.
		/// </summary>
		public bool _Accept {
			set {
				m_Accept = value;
			}
		}

	}

	/**
	 * The arguments for the OnSetCookie event of the Atom class.
	 */
	public class AtomSetCookieEventArgs {

		internal string Charset;

		private string m_Name = "";

		/**
		  *The cookie's name.
		*/
		public string Name {
			get {
				return m_Name;
			}
		}
		/// <summary>
		/// The component fills the cookie fields through these write-only setters, one event per
		/// cookie the server sets.
		/// </summary>
		public string _Name {
			set {
				m_Name = value;
			}
		}

		private string m_Value = "";

		/**
		  *The cookie's value.
		*/
		public string Value {
			get {
				return m_Value;
			}
		}
		public string _Value {
			set {
				m_Value = value;
			}
		}

		private string m_Expires = "";

		/**
		  *The cookie's expiration date.
		*/
		public string Expires {
			get {
				return m_Expires;
			}
		}
		public string _Expires {
			set {
				m_Expires = value;
			}
		}

		private string m_Domain = "";

		/**
		  *The cookie's domain. 
		  */
		public string Domain {
			get {
				return m_Domain;
			}
		}
		public string _Domain {
			set {
				m_Domain = value;
			}
		}

		private string m_Path = "";

		/**
		  *The path for which the cookie is valid. 
		  */
		public string Path {
			get {
				return m_Path;
			}
		}
		public string _Path {
			set {
				m_Path = value;
			}
		}

		private bool m_Secure = false;

		/**
		  *Whether and only whether the cookie is secure. 
		  */
		public bool Secure {
			get {
				return m_Secure;
			}
		}
		/// <summary>
		/// The component fills Secure through this setter before raising OnSetCookie.
		/// </summary>
		public bool _Secure {
			set {
				m_Secure = value;
			}
		}

	}

	/**
	 * The arguments for the OnStartTransfer event of the Atom class.
	 */
	public class AtomStartTransferEventArgs {

		internal string Charset;

		private int m_Direction = 0;

		/**
		  *The direction of the transfer.  
		  */
		public int Direction {
			get {
				return m_Direction;
			}
		}
		/// <summary>
		/// The component fills Direction through this write-only setter before raising
		/// OnStartTransfer.
		/// </summary>
		public int _Direction {
			set {
				m_Direction = value;
			}
		}

	}

	/**
	 * The arguments for the OnStatus event of the Atom class.
	 */
	public class AtomStatusEventArgs {

		internal string Charset;

		private string m_HTTPVersion = "";

		/**
		  *The server's HTTP version.
		*/
		public string HTTPVersion {
			get {
				return m_HTTPVersion;
			}
		}
		/// <summary>
		/// The component fills the status line pieces through these setters before raising
		/// OnStatus.
		/// </summary>
		public string _HTTPVersion {
			set {
				m_HTTPVersion = value;
			}
		}

		private int m_StatusCode = 0;

		/**
		  *The HTTP status code.
		*/
		public int StatusCode {
			get {
				return m_StatusCode;
			}
		}
		public int _StatusCode {
			set {
				m_StatusCode = value;
			}
		}

		private string m_Description = "";

		/**
		  *The HTTP status description. 
		  */
		public string Description {
			get {
				return m_Description;
			}
		}
		public string _Description {
			set {
				m_Description = value;
			}
		}

	}

	/**
	 * The arguments for the OnTransfer event of the Atom class.
	 */
	public class AtomTransferEventArgs {

		internal string Charset;

		private int m_Direction = 0;

		/**
		  *The direction of the transfer.  
		  */
		public int Direction {
			get {
				return m_Direction;
			}
		}
		public int _Direction {
			set {
				m_Direction = value;
			}
		}

		private long m_BytesTransferred = 0;

		/**
		  *How many bytes have been transferred in the entity body.
		  */
		public long BytesTransferred {
			get {
				return m_BytesTransferred;
			}
		}
		/// <summary>
		/// The component fills the running byte count through this setter. The count is a long, so
		/// it does not overflow on bodies larger than 2 GB.
		/// </summary>
		public long _BytesTransferred {
			set {
				m_BytesTransferred = value;
			}
		}

		private int m_PercentDone = 0;

		/**
		  *The percentage of the resource transferred. 
		  */
		public int PercentDone {
			get {
				return m_PercentDone;
			}
		}
		/// <summary>
		/// The component fills PercentDone through this write-only setter.
		/// </summary>
		public int _PercentDone {
			set {
				m_PercentDone = value;
			}
		}

		/// <summary>
		/// Holds only the chunk received since the previous OnTransfer event, not the whole body.
		/// </summary>
		private byte[] m_Text;

		/**
		  *The data sent or received since the last event.
		*/
		public byte[] TextB {
			get {
				return m_Text;
			}
		}
		/// <summary>
		/// The component stores the byte array it is given directly, without making a copy.
		/// </summary>
		public byte[] _TextB {
			set {
				m_Text = value;
			}
		}

		/// <summary>
		/// Text decodes the raw chunk with Charset each time it is read. Read TextB when the exact
		/// bytes are needed.
		/// </summary>
		public string Text {
			get {
				return Charset == null ? System.Text.Encoding.Default.GetString(m_Text) : System.Text.Encoding.GetEncoding(Charset).GetString(m_Text);
			}
		}
		/// <summary>
		/// Encodes the string with Charset. Charset must be set before this setter is used, because
		/// GetEncoding is given the name directly.
		/// </summary>
		public string _Text {
			set {
				m_Text = System.Text.Encoding.GetEncoding(Charset).GetBytes(value);
			}
		}
	}
}
