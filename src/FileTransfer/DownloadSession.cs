/*
 * Builds a request from a list of name/value items in one of three encodings chosen by subState: a
 * posted query string, a body assembled by a private UploadSession, or a query appended to the
 * URL. Continue runs the build, and Reset clears the items and returns subState to 0. busyStage,
 * read and written under engineLock, keeps runs from overlapping. Callbacks go to the owner when
 * it implements IDownloadListener.
 */
using System.Linq;
namespace FileTransfer
{
internal sealed class DownloadSession : TransferBase
{
	private int busyStage = 0;
	/// <summary>
	/// Encoding selector for ExecuteStage; it is set through SetSubState, which also sets the
	/// matching content type.
	/// </summary>
	private int subState = 0;
	private ExtendedArrayList items = new ExtendedArrayList();
	private UploadSession encoder = null;
	/// <summary>
	/// Null unless the owner implements IDownloadListener; in that case every event handler below
	/// does nothing.
	/// </summary>
	private IDownloadListener listener = null;



	public DownloadSession(object owner, object context) : base(owner, context)
	{
		
		if ( owner is IDownloadListener )
		{
			listener = (IDownloadListener) owner;
		}
		encoder = new UploadSession(null, context);
		encoder.SetMaxItems(-1);
	}

	public override void Dispose(bool disposing)
	{
		if ( encoder != null )
		{
			encoder.Dispose();
		}
		base.Dispose(disposing);
	}

	public void AddHeader(string name, string value)
	{
		items.Add(new TextPart( name, value));
	}

	/// <summary>
	/// Stage 0 builds no request, because ExecuteStage only calls ReportFailure for it.
	/// </summary>
	public void Start()
	{
		this.RunStage(0);
	}

	public void Reset()
	{
		this.RunStage(2);
	}

	public void Continue()
	{
		this.RunStage(1);
	}

	public void ContinueWith(string url)
	{
		this.SetUrl(url);
		this.RunStage(1);
	}

	/// <summary>
	/// Joins the items as name=value pairs after passing each part through
	/// StringUtil.DecryptText(3, ...). '&amp;' goes only between pairs, so two items give
	/// n0=v0&amp;n1=v1 and no items give an empty string.
	/// </summary>
	private string BuildQueryString()
	{
		TextBuffer tt = new TextBuffer();
		for ( int i = 0; i < this.ItemCount(); i++)
		{
			TextPart item = this.GetItem(i);
			tt.Append(StringUtil.DecryptText(3, item.Path2()));
			tt.Append('=');
			tt.Append(StringUtil.DecryptText(3, item.Label()));
			if ( i < this.ItemCount() - 1 )
			{
				tt.Append('&');
			}
		}
		string result = tt.ToText();
		return result;
	}

	public void RunStage(int stage)
	{
		this.ExecuteStage(stage);
	}

	/// <summary>
	/// For the matched option, a flag gets the form-urlencoded type and anything else gets an empty
	/// string; every other option goes to the base.
	/// </summary>
	protected internal override string ResolveValue(OptionSpec option)
	{
		string result;
		if ( option.MatchesName(StringTable.StringLookup.GetString(358578)) )
		{
			if ( option.IsFlag() )
			{
				result = "application/x-www-form-urlencoded";
			}
			else
			{
				result = "";
			}
		}
		else
		{
			result = base.ResolveValue(option);
		}
		return result;
	}

	private void ExecuteStage(int a)
	{
		ExtendedArrayList parts;
		if ( a == 0 )
		{
			this.ReportFailure();
		}
		else
		{
			// The check and the set share one locked block, so two threads cannot both pass. A
			// second run started meanwhile gets ProtocolException 143.
			object thisLock = this.engineLock;
			System.Threading.Monitor.Enter(thisLock);
			try
			{
				if ( busyStage != 0 )
				{
					throw new ProtocolException(143, StringTable.StringLookup.GetString(293858));
				}
				this.StartOperationTimer();
				busyStage = a;
			}
			finally
			{
				System.Threading.Monitor.Exit(thisLock);
			}
			// The finally clears busyStage even after the stage 2 return or an exception, so a
			// failed run does not block later ones.
			try
			{
				if ( a == 2 )
				{
					items.Clear();
					encoder.RunOperation(5);
					this.SetMethod(4);
					this.SetSubState(0);
					return;
				}
				// Every stage other than 0 and 2 lands here, just as Continue does. A subState
				// outside 0 to 2 matches no case and sets nothing.
				int num;
				num = subState;
				switch ( num)
				{
					case 0:
					{
						this.SetPostData(StringUtil.EncodeDefault(BuildQueryString()));
						this.SetMethod(2);
						break;
					}
					case 1:
					{
						// Resets the encoder, then adds the session's own TextPart objects to its
						// list and changes them in place: each gets its encoded label as content,
						// type index 0, and a header line built around its name.
						encoder.RunOperation(5);
						parts = encoder.GetItemList();
						for ( int i = 0; i < this.ItemCount(); i++)
						{
							TextPart item = this.GetItem(i);
							item.SetContent(StringUtil.EncodeDefault(item.Label()));
							item.SetTypeIndex(0);
							item.LoadEntries(StringTable.StringLookup.GetString(358624) + item.Path2() + "\"" + IEngineAccess.CrLf);
							parts.Add(item);
						}
						encoder.RunOperation(4);
						this.SetContentType(StringTable.StringLookup.GetString(358704) + encoder.GetTargetName() + "\"");
						this.SetPostData(encoder.ReadContent());
						this.SetMethod(2);
						break;
					}
					case 2:
					{
						// Appends to the current URL, so repeated runs without ContinueWith add
						// the query again.
						this.SetUrl(this.GetUrl() + StringTable.StringLookup.GetString(19492) + BuildQueryString());
						this.SetMethod(1);
						break;
					}
				}
			}
			finally
			{
				thisLock = this.engineLock;
				System.Threading.Monitor.Enter(thisLock);
				try
				{
					busyStage = 0;
				}
				finally
				{
					System.Threading.Monitor.Exit(thisLock);
				}
			}
		}
	}

	/// <summary>
	/// Values outside 0 to 2 are stored but leave the content type unchanged, and a later Continue
	/// then builds nothing.
	/// </summary>
	public void SetSubState(int value)
	{
		subState = value;
		int num;

		num = subState;

		switch ( num)
		{
			case 0:
			{
				this.SetContentType(StringTable.StringLookup.GetString(358770));
				break;
			}
			case 1:
			{
				this.SetContentType(StringTable.StringLookup.GetString(358840));
				break;
			}
			case 2:
			{
				this.SetContentType("");
				break;
			}
		}
	}

	public int GetSubState()
	{
		int result = subState;
		return result;
	}

	public TextPart GetItem(int index)
	{
		this.EnsureItem(index);
		TextPart result = (TextPart)items.GetAt(index);
		return result;
	}

	/// <summary>
	/// Throws ProtocolException 202 for an index outside 0 to count-1 and fills a null slot with an
	/// empty TextPart, so GetItem never returns null.
	/// </summary>
	internal void EnsureItem(int index)
	{
		if ( index < 0 || index >= items.GetCount() )
		{
			throw new ProtocolException(202, StringTable.StringLookup.GetString(358882));
		}
		if ( items.GetAt(index) == null )
		{

			items.SetAt(new TextPart(), index);
		}
	}

	public ExtendedArrayList GetItems()
	{
		ExtendedArrayList result = items;
		return result;
	}

	public int ItemCount()
	{
		int result = items.GetCount();
		return result;
	}

	public override void OnConnected(int statusCode, string description)
	{
		if ( listener != null )
		{
			listener.FireConnected(statusCode, description);
		}
	}

	public override void OnConnectionStatus(string connectionEvent, int statusCode, string description, string extra)
	{
		if ( listener != null )
		{
			listener.FireConnectionStatus(connectionEvent, statusCode, description);
		}
	}

	public override void OnRedirect(string location, bool[] accept)
	{
		if ( listener != null )
		{
			listener.FireRedirect(location, accept);
		}
	}

	public override void OnDisconnected(int statusCode, string description)
	{
		base.OnDisconnected(statusCode, description);
		if ( listener != null )
		{
			listener.FireDisconnected(statusCode, description);
		}
	}

	public override void OnHeader(string field, string value)
	{
		// Header and cookie events are passed on only while Pending is set.
		if ( listener != null && Pending != null )
		{
			listener.FireHeader(field, value);
		}
	}

	public override void OnSetCookie(string name, string value, string expires, string domain, string path, bool secure)
	{
		if ( listener != null && Pending != null )
		{
			listener.FireSetCookie(name, value, expires, domain, path, secure);
		}
	}

	public override void OnStartTransfer(int direction)
	{
		if ( listener != null )
		{
			listener.FireStartTransfer(direction);
		}
	}

	/// <summary>
	/// The percent is computed by this direction's segment from the bytes transferred so far.
	/// </summary>
	public override void OnTransfer(int direction, long bytesTransferred, byte[] text)
	{
		if ( listener != null )
		{
			listener.FireTransfer(direction, bytesTransferred, Segments[direction].ComputePercent(bytesTransferred), text);
		}
	}

	public override void OnEndTransfer(int direction)
	{
		if ( listener != null )
		{
			listener.FireEndTransfer(direction);
		}
	}

	public override void FireError(int errorCode, string description)
	{
		if ( listener != null )
		{
			listener.FireError(errorCode, description);
		}
	}
}
}
