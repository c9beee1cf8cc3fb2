/*
 * Event argument classes for Whois connection, connection-status, disconnect and error events.
 * Each class exposes read-only public properties backed by internal fields, so only code in this
 * assembly fills them before raising the event. Each class also carries an internal Charset string
 * that is not exposed publicly.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace nsoftware.BribeNex {
	public class WhoisConnectedEventArgs : EventArgs {
		/// <summary>
		/// Internal only; no public property on this class returns it.
		/// </summary>
		internal string Charset;
		internal int _StatusCode;
		/// <summary>
		/// Exposes the internal _StatusCode, which stays 0 unless assembly code sets it.
		/// </summary>
		public int StatusCode {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _StatusCode; }
		}

		internal string _Description;
		public string Description {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _Description; }
		}
	}

	/// <summary>
	/// Like the connected arguments, but it also carries a ConnectionEvent string that names the
	/// status change.
	/// </summary>
	public class WhoisConnectionStatusEventArgs : EventArgs {
		internal string Charset;
		internal string _ConnectionEvent;
		public string ConnectionEvent {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _ConnectionEvent; }
		}

		internal int _StatusCode;
		public int StatusCode {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _StatusCode; }
		}

		internal string _Description;
		public string Description {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _Description; }
		}
	}

	/// <summary>
	/// Has the same shape as the connected arguments: a status code and a description.
	/// </summary>
	public class WhoisDisconnectedEventArgs : EventArgs {
		internal string Charset;
		internal int _StatusCode;
		public int StatusCode {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _StatusCode; }
		}

		internal string _Description;
		public string Description {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _Description; }
		}
	}

	/// <summary>
	/// Reports an ErrorCode instead of a StatusCode, alongside the description text.
	/// </summary>
	public class WhoisErrorEventArgs : EventArgs {
		internal string Charset;
		internal int _ErrorCode;
		public int ErrorCode {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _ErrorCode; }
		}

		internal string _Description;
		public string Description {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _Description; }
		}
	}
}
