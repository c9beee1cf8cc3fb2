/*
 * Supplies the argument objects for the OData component's events, one class per event kind, each
 * holding the values that event reports. Every value sits in an internal field that code in this
 * assembly fills after construction, while handlers see only read-only properties. Each
 * constructor resets every field to null, zero or false, so any value the raiser never sets reads
 * back as that default. Each class also carries an internal Charset, which OdataTransferEventArgs
 * uses to turn its stored bytes into text.
 */
#region Using directives

using System;
using System.Security.Cryptography.X509Certificates;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;

#endregion

namespace nsoftware.BribeNex {
	/// <summary>
	/// StatusCode and Description are read-only to handlers, but their backing fields are internal
	/// so the raising code can fill them.
	/// </summary>
	public class OdataConnectedEventArgs : EventArgs {
		internal string Charset;

		internal int _StatusCode;
		public int StatusCode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _StatusCode; } }

		internal string _Description;
		public string Description { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Description; } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public OdataConnectedEventArgs() { Charset = null; _StatusCode = 0; _Description = null; }
	}

	/// <summary>
	/// This class has the same shape as OdataConnectedEventArgs. A StatusCode of 0 with a null
	/// Description is what a handler sees when the raiser set neither.
	/// </summary>
	public class OdataDisconnectedEventArgs : EventArgs {
		internal string Charset;

		internal int _StatusCode;
		public int StatusCode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _StatusCode; } }

		internal string _Description;
		public string Description { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Description; } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public OdataDisconnectedEventArgs() { Charset = null; _StatusCode = 0; _Description = null; }
	}

	/// <summary>
	/// Direction is a plain int with no range check here. Handlers get whatever value the raiser
	/// stored, or 0 by default.
	/// </summary>
	public class OdataEndTransferEventArgs : EventArgs {
		internal string Charset;

		internal int _Direction;
		public int Direction { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Direction; } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public OdataEndTransferEventArgs() { Charset = null; _Direction = 0; }
	}

	/// <summary>
	/// Name is null when the raiser sets none.
	/// </summary>
	public class OdataEntityEventArgs : EventArgs {
		internal string Charset;

		internal string _Name;
		public string Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Name; } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public OdataEntityEventArgs() { Charset = null; _Name = null; }
	}

	/// <summary>
	/// Id, Title, Summary and ETag are independent strings. Any of them may be left null, so
	/// handlers must check each one separately.
	/// </summary>
	public class OdataEntryEventArgs : EventArgs {
		internal string Charset;

		internal string _Id;
		public string Id { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Id; } }

		internal string _Title;
		public string Title { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Title; } }

		internal string _Summary;
		public string Summary { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Summary; } }

		internal string _ETag;
		public string ETag { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _ETag; } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public OdataEntryEventArgs() { Charset = null; _Id = null; _Title = null; _Summary = null; _ETag = null; }
	}

	/// <summary>
	/// ErrorCode defaults to 0. A real code of 0 therefore cannot be told apart from an unset
	/// field.
	/// </summary>
	public class OdataErrorEventArgs : EventArgs {
		internal string Charset;

		internal int _ErrorCode;
		public int ErrorCode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _ErrorCode; } }

		internal string _Description;
		public string Description { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Description; } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public OdataErrorEventArgs() { Charset = null; _ErrorCode = 0; _Description = null; }
	}

	/// <summary>
	/// Field and Value are held exactly as stored, with no parsing or case change in this class.
	/// </summary>
	public class OdataHeaderEventArgs : EventArgs {
		internal string Charset;

		internal string _Field;
		public string Field { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Field; } }

		internal string _Value;
		public string Value { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Value; } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public OdataHeaderEventArgs() { Charset = null; _Field = null; _Value = null; }
	}

	/// <summary>
	/// TypeName is a string, not a Type, so handlers must map it themselves. Nullable reads false
	/// unless the raiser sets it.
	/// </summary>
	public class OdataPropertyEventArgs : EventArgs {
		internal string Charset;

		internal string _Name;
		public string Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Name; } }

		internal string _TypeName;
		public string TypeName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _TypeName; } }

		internal bool _Nullable;
		public bool Nullable { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Nullable; } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public OdataPropertyEventArgs() { Charset = null; _Name = null; _TypeName = null; _Nullable = false; }
	}

	/// <summary>
	/// Every cookie attribute except Secure is a string. Expires is not parsed into a date here.
	/// </summary>
	public class OdataSetCookieEventArgs : EventArgs {
		internal string Charset;

		internal string _Name;
		public string Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Name; } }

		internal string _Value;
		public string Value { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Value; } }

		internal string _Expires;
		public string Expires { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Expires; } }

		internal string _Domain;
		public string Domain { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Domain; } }

		internal string _Path;
		public string Path { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Path; } }

		internal bool _Secure;
		public bool Secure { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Secure; } }

		/// <summary>
		/// All six values start cleared, so an attribute the raiser does not set reads as null, or
		/// as false for Secure.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public OdataSetCookieEventArgs() { Charset = null; _Name = null; _Value = null; _Expires = null; _Domain = null; _Path = null; _Secure = false; }
	}

	/// <summary>
	/// This class mirrors OdataEndTransferEventArgs, with Direction at 0 unless set.
	/// </summary>
	public class OdataStartTransferEventArgs : EventArgs {
		internal string Charset;

		internal int _Direction;
		public int Direction { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Direction; } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public OdataStartTransferEventArgs() { Charset = null; _Direction = 0; }
	}

	/// <summary>
	/// HTTPVersion and Description stay as text while StatusCode is an int, so handlers can branch
	/// on the code without parsing.
	/// </summary>
	public class OdataStatusEventArgs : EventArgs {
		internal string Charset;

		internal string _HTTPVersion;
		public string HTTPVersion { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _HTTPVersion; } }

		internal int _StatusCode;
		public int StatusCode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _StatusCode; } }

		internal string _Description;
		public string Description { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Description; } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public OdataStatusEventArgs() { Charset = null; _HTTPVersion = null; _StatusCode = 0; _Description = null; }
	}

	/// <summary>
	/// BytesTransferred is a long, so counts above int.MaxValue (2,147,483,647 bytes) still fit.
	/// PercentDone stays an int.
	/// </summary>
	public class OdataTransferEventArgs : EventArgs {
		internal string Charset;

		internal int _Direction;
		public int Direction { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _Direction; } }

		internal long _BytesTransferred;
		public long BytesTransferred { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _BytesTransferred; } }

		internal int _PercentDone;
		public int PercentDone { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _PercentDone; } }

		/// <summary>
		/// The getter returns the stored array itself, not a copy. A handler that writes into it
		/// changes the bytes that any later reader, including Text, sees.
		/// </summary>
		internal byte[] _TextB;
		public byte[] TextB { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return _TextB; } }

		/// <summary>
		/// Each read decodes TextB afresh with Charset through FileTransfer.TextCodec.DecodeText.
		/// Repeated reads repeat the work, while TextB keeps the undecoded bytes.
		/// </summary>
		public string Text  { 
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return FileTransfer.TextCodec.DecodeText(TextB, Charset); }
		}

		/// <summary>
		/// The object starts with zero counts and a null TextB. Until the raiser fills TextB, what
		/// Text returns depends on how DecodeText handles a null array.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public OdataTransferEventArgs() { Charset = null; _Direction = 0; _BytesTransferred = 0; _PercentDone = 0; _TextB = null; }
	}
}
