namespace nsoftware.BribeNex {
using System;

/// <summary>The event args class for the ConnectionStatus event of the Ftp class.</summary>
public class FtpConnectionStatusEventArgs : EventArgs {
	/// <summary>
	/// Character set used to decode text payloads; null until the component sets it.
	/// </summary>
	internal String Charset = null;
	
	/// <summary>Detailed Ftp server control channel event or status.</summary>
	/// <remarks>
	///  This parameter is the Ftp server connection event/status and it will vary from one server to
	///  another.
	/// </remarks>
	public String ConnectionEvent { 
		// The event text depends on the server, so callers should not parse it for fixed values.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get{ return _ConnectionEvent; }
	}
	internal String _ConnectionEvent;
	/// <summary>A numeric code of the ConnectionEvent.</summary>
	public int StatusCode { 
		// StatusCode is the machine-readable form of the same event; compare codes rather than
		// strings.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get{ return _StatusCode; }
	}
	internal int _StatusCode;
	/// <summary>A human-readable form of  ConnectionEvent.</summary>
	public String Description { 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get{ return _Description; }
	}
	internal String _Description;
	
	/// <summary>Creates a new FtpConnectionStatusEventArgs with default values.</summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public FtpConnectionStatusEventArgs() {
		Charset = null;
		_ConnectionEvent = null;
		_StatusCode = 0;
		_Description = null;
	} /*FtpConnectionStatusEventArgs*/
}

/// <summary>The event args class for the DirList event of the Ftp class.</summary>
public class FtpDirListEventArgs : EventArgs {
	internal String Charset = null;
	
	/// <summary>The raw directory entry as received from the server.</summary>
	public String DirEntry { 
		// DirEntry is the unparsed line; the other properties are fields taken from it.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get{ return _DirEntry; }
	}
	internal String _DirEntry;
	/// <summary>The name of the file being described.</summary>
	public String FileName { 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get{ return _FileName; }
	}
	internal String _FileName;
	/// <summary>This parameter is True if the entry is a directory.</summary>
	public bool IsDir { 
		// When IsDir is true, FileSize may not give a meaningful file size.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get{ return _IsDir; }
	}
	internal bool _IsDir;
	/// <summary>The size (in bytes) of the described file.</summary>
	public long FileSize { 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get{ return _FileSize; }
	}
	internal long _FileSize;
	/// <summary>The date/time of last modification of the described file.</summary>
	public String FileTime { 
		// FileTime is kept as the server's text rather than converted to a DateTime, so its format
		// can differ from server to server.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get{ return _FileTime; }
	}
	internal String _FileTime;
	
	/// <summary>Creates a new FtpDirListEventArgs with default values.</summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public FtpDirListEventArgs() {
		Charset = null;
		_DirEntry = null;
		_FileName = null;
		_IsDir = false;
		_FileSize = 0;
		_FileTime = null;
	} /*FtpDirListEventArgs*/
}

/// <summary>The event args class for the EndTransfer event of the Ftp class.</summary>
public class FtpEndTransferEventArgs : EventArgs {
	internal String Charset = null;
	
	/// <summary>Indicates the direction of the data in the file transfer.</summary>
	public int Direction { 
		// Direction has the same meaning as Direction on the StartTransfer and Transfer event
		// data.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get{ return _Direction; }
	}
	internal int _Direction;
	
	/// <summary>Creates a new FtpEndTransferEventArgs with default values.</summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public FtpEndTransferEventArgs() {
		Charset = null;
		_Direction = 0;
	} /*FtpEndTransferEventArgs*/
}

/// <summary>The event args class for the Error event of the Ftp class.</summary>
public class FtpErrorEventArgs : EventArgs {
	internal String Charset = null;
	
	/// <summary>Return code indicating type of error that occurred.</summary>
	public int ErrorCode { 
		// Zero is the default until the component fills in an error.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get{ return _ErrorCode; }
	}
	internal int _ErrorCode;
	/// <summary>Text description of error that occurred.</summary>
	public String Description { 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get{ return _Description; }
	}
	internal String _Description;
	
	/// <summary>Creates a new FtpErrorEventArgs with default values.</summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public FtpErrorEventArgs() {
		Charset = null;
		_ErrorCode = 0;
		_Description = null;
	} /*FtpErrorEventArgs*/
}

/// <summary>The event args class for the PITrail event of the Ftp class.</summary>
public class FtpPITrailEventArgs : EventArgs {
	internal String Charset = null;
	
	/// <summary>Indicates whether the associated message is from the server (0) or client (1).</summary>
	public int Direction { 
		// A value of 0 means the message came from the server and 1 means it came from the client.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get{ return _Direction; }
	}
	internal int _Direction;
	/// <summary>The server response last received.</summary>
	public String Message { 
		// Holds whichever side's message is shown by Direction, not only server responses.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get{ return _Message; }
	}
	internal String _Message;
	
	/// <summary>Creates a new FtpPITrailEventArgs with default values.</summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public FtpPITrailEventArgs() {
		Charset = null;
		_Direction = 0;
		_Message = null;
	} /*FtpPITrailEventArgs*/
}

/// <summary>The event args class for the StartTransfer event of the Ftp class.</summary>
public class FtpStartTransferEventArgs : EventArgs {
	internal String Charset = null;
	
	/// <summary>Indicates the direction of the data in the file transfer.</summary>
	public int Direction { 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get{ return _Direction; }
	}
	internal int _Direction;
	
	/// <summary>Creates a new FtpStartTransferEventArgs with default values.</summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public FtpStartTransferEventArgs() {
		Charset = null;
		_Direction = 0;
	} /*FtpStartTransferEventArgs*/
}

/// <summary>The event args class for the Transfer event of the Ftp class.</summary>
public class FtpTransferEventArgs : EventArgs {
	internal String Charset = null;
	
	/// <summary>Indicates the direction of the data in the file transfer.</summary>
	public int Direction { 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get{ return _Direction; }
	}
	internal int _Direction;
	/// <summary>The number of bytes transfered to date.</summary>
	/// <remarks>
	///  This parameter shows the number of bytes that have been transfered to date by the current
	///  method.
	/// </remarks>
	public long BytesTransferred { 
		// This count is for the current method only; it is a long so transfers larger than 2 GB do
		// not overflow.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get{ return _BytesTransferred; }
	}
	internal long _BytesTransferred;
	/// <summary>The percentage of the transfer (size) completed.</summary>
	public int PercentDone { 
		// PercentDone is an int that stays 0 until the component sets it.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get{ return _PercentDone; }
	}
	internal int _PercentDone;
	/// <summary>A chunk of text being transferred.</summary>
	/// <remarks>
	///  Displays a chunk of the text that is being transfered to or from the Ftp server.
	/// </remarks>
	public byte[] TextB { 
		// Raw bytes of the chunk; the array is returned directly and is not copied.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get{ return _TextB; }
	}
	internal byte[] _TextB;
	
	/// <summary>A chunk of text being transferred.</summary>
	public string Text { 
		// Decoded again with Charset on every read, so read TextB when the raw bytes are needed.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get{ return FileTransfer.TextCodec.DecodeText(TextB, Charset); }
	}
	
	/// <summary>Creates a new FtpTransferEventArgs with default values.</summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public FtpTransferEventArgs() {
		// Every field starts at null or 0 until the component fills it in before raising the
		// event.
		Charset = null;
		_Direction = 0;
		_BytesTransferred = 0;
		_PercentDone = 0;
		_TextB = null;
	} /*FtpTransferEventArgs*/
}
}
