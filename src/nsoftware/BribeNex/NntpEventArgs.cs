/*
 * Declares the argument objects passed to the Nntp component's event handlers, one class per
 * event. Each class pairs public read-only getters with internal backing fields that code in this
 * assembly fills before raising the event, so handlers outside the assembly cannot change what
 * they receive. Every class also carries an internal Charset, but among these classes only the
 * transfer arguments read it, to turn raw bytes into text.
 */
using System;
using System.Security.Permissions;


namespace nsoftware.BribeNex {
public class NntpConnectionStatusEventArgs : EventArgs {
	public string ConnectionEvent { get { return _ConnectionEvent; } }
	public int StatusCode { get { return _StatusCode; } }
	public string Description { get { return _Description; } }

/// <summary>
/// Charset has no public getter; in these classes it is read only by NntpTransferEventArgs.Text.
/// </summary>
internal string Charset;
internal string _ConnectionEvent;
internal int _StatusCode;
internal string _Description;
}

public class NntpEndTransferEventArgs : EventArgs {
	public int Direction { get { return _Direction; } }

internal string Charset;
internal int _Direction;
}

public class NntpErrorEventArgs : EventArgs {
	public int ErrorCode { get { return _ErrorCode; } }
	public string Description { get { return _Description; } }

internal string Charset;
internal int _ErrorCode;
internal string _Description;
}

public class NntpGroupListEventArgs : EventArgs {
	public string Group { get { return _Group; } }
	public int FirstArticle { get { return _FirstArticle; } }
	public int LastArticle { get { return _LastArticle; } }
	/// <summary>
	/// Like the other getters, this returns the stored field unchanged, so it is false unless the
	/// component set it.
	/// </summary>
	public bool CanPost { get { return _CanPost; } }

internal string Charset;
internal string _Group;
internal int _FirstArticle;
internal int _LastArticle;
internal bool _CanPost;
}

public class NntpGroupOverviewEventArgs : EventArgs {
	public int ArticleNumber { get { return _ArticleNumber; } }
	public string Subject { get { return _Subject; } }
	public string From { get { return _From; } }
	public string ArticleDate { get { return _ArticleDate; } }
	public string MessageId { get { return _MessageId; } }
	public string References { get { return _References; } }
	public int ArticleSize { get { return _ArticleSize; } }
	public int ArticleLines { get { return _ArticleLines; } }
	public string OtherHeaders { get { return _OtherHeaders; } }

internal string Charset;
internal int _ArticleNumber;
internal string _Subject;
internal string _From;
internal string _ArticleDate;
internal string _MessageId;
internal string _References;
internal int _ArticleSize;
internal int _ArticleLines;
internal string _OtherHeaders;
}

public class NntpGroupSearchEventArgs : EventArgs {
	public int ArticleNumber { get { return _ArticleNumber; } }
	public string Header { get { return _Header; } }

internal string Charset;
internal int _ArticleNumber;
internal string _Header;
}

public class NntpHeaderEventArgs : EventArgs {
	public string Field { get { return _Field; } }
	public string Value { get { return _Value; } }

internal string Charset;
internal string _Field;
internal string _Value;
}

public class NntpPITrailEventArgs : EventArgs {
	public int Direction { get { return _Direction; } }
	public string Message { get { return _Message; } }

internal string Charset;
internal int _Direction;
internal string _Message;
}

public class NntpStartTransferEventArgs : EventArgs {
	public int Direction { get { return _Direction; } }

internal string Charset;
internal int _Direction;
}

public class NntpTransferEventArgs : EventArgs {
	public int Direction { get { return _Direction; } }
	public long BytesTransferred { get { return _BytesTransferred; } }
	public int PercentDone { get { return _PercentDone; } }
	/// <summary>
	/// TextB returns the stored array itself, not a copy, so a handler that changes its bytes also
	/// changes what Text decodes afterwards.
	/// </summary>
	public byte[] TextB { get { return _TextB; } }
	/// <summary>
	/// Text is decoded from TextB with Charset on every read rather than cached, so each access
	/// repeats the conversion; a null Charset is passed through as is.
	/// </summary>
	public string Text { get { return FileTransfer.TextCodec.DecodeText(TextB, Charset); } }
	public bool EOL { get { return _EOL; } }

internal string Charset;
internal int _Direction;
internal long _BytesTransferred;
internal int _PercentDone;
internal byte[] _TextB;
internal bool _EOL;
}

}
