/*
 * Builds an upload from text fields and files. An inner UploadSession is given a temporary file,
 * which becomes the request's input path and is deleted when the run ends. Continue runs the
 * build, and Reset sets both counts to zero. busyStage, kept under engineLock, stops runs from
 * overlapping. Callbacks go to an owner implementing IUploadEngine, with direction 0 reported as
 * an upload percentage instead of as transfer events.
 */
using System;
namespace FileTransfer
{
internal sealed class WebUploadSession : TransferBase
{
	private int busyStage = 0;
	private ExtendedArrayList files = new ExtendedArrayList();
	private ExtendedArrayList fields = new ExtendedArrayList();
	/// <summary>
	/// Reset with operation 5 and refilled on each stage 1 run; its progress reporting is turned
	/// off in the constructor.
	/// </summary>
	protected internal UploadSession engine;
	private IUploadEngine listener = null;


	public WebUploadSession(object owner, object context) : base(owner, context)
	{
		
		busyStage = 0;
		if ( owner is IUploadEngine )
		{
			listener = (IUploadEngine) owner;
		}
		engine = new UploadSession(null, context);
		engine.SetReportProgress(false);
		engine.SetMaxItems(-1);
	}

	public override void Dispose(bool disposing)
	{
		if ( engine != null )
		{
			engine.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// One option is answered by the inner engine's ProcessCommand; all others go to the base.
	/// </summary>
	protected internal override string ResolveValue(OptionSpec option)
	{
		string result;

		if ( option.MatchesName(StringTable.StringLookup.GetString(327146)) )
		{
			result = engine.ProcessCommand(option);
		}
		else
		{
			result = base.ResolveValue(option);
		}

		return result;
	}

	/// <summary>
	/// The part carries only the name and the file name; its stream and byte content are null.
	/// </summary>
	public void AddFile(string name, string fileName)
	{
		files.Add(new MimePart(name, fileName, (StreamWrapper) null, (byte[]) null));
	}

	public void AddField(string name, string value)
	{
		fields.Add(new TextPart(name, value));
	}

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

	public TextPart GetField(int index)
	{
		this.EnsureField(index);
		TextPart result = (TextPart)fields.GetAt(index);
		return result;
	}

	/// <summary>
	/// Throws ProtocolException 202 for an index outside 0 to count-1 and fills a null slot with an
	/// empty TextPart, so GetField never returns null.
	/// </summary>
	internal void EnsureField(int index)
	{
		if ( index < 0 || index >= fields.GetCount() )
		{
			throw new ProtocolException(202, StringTable.StringLookup.GetString(358882));
		}
		if ( fields.GetAt(index) == null )
		{
			fields.SetAt(new TextPart(), index);
		}
	}

	public ExtendedArrayList GetFields()
	{
		ExtendedArrayList result = fields;
		return result;
	}

	public int FieldCount()
	{
		int result = fields.GetCount();
		return result;
	}

	/// <summary>
	/// A negative count throws ProtocolException 202; a count of 0, as Reset uses, empties the
	/// list.
	/// </summary>
	private void SetFieldCount(int a)
	{
		if ( a < 0 )
		{
			throw new ProtocolException(202, StringTable.StringLookup.GetString(358928));
		}
		fields.ResizeTo(a);
	}

	public MimePart GetFile(int index)
	{
		this.EnsureFile(index);
		MimePart result = (MimePart)files.GetAt(index);
		return result;
	}

	internal void EnsureFile(int index)
	{
		if ( index < 0 || index >= files.GetCount() )
		{
			throw new ProtocolException(202, StringTable.StringLookup.GetString(358974));
		}
		if ( files.GetAt(index) == null )
		{

			files.SetAt(new MimePart(), index);
		}
	}

	public ExtendedArrayList GetFiles()
	{
		ExtendedArrayList result = files;
		return result;
	}

	public int FileCount()
	{
		int result = files.GetCount();
		return result;
	}

	/// <summary>
	/// Growing appends new empty MimePart objects, so new slots are never null. Shrinking truncates
	/// with ResizeTo, an equal count changes nothing, and a negative count throws ProtocolException
	/// 202.
	/// </summary>
	private void SetFileCount(int a)
	{
		if ( a < 0 )
		{
			throw new ProtocolException(202, StringTable.StringLookup.GetString(359020));
		}
		if ( a > files.GetCount() )
		{
			for ( int i = files.GetCount(); i < a; i++)
			{
				files.Add(new MimePart());
			}
		}
		else if ( a < files.GetCount() )
		{
			files.ResizeTo(a);
		}
	}

	public void RunStage(int e)
	{
		ExecuteStage(e);
	}

	private void ExecuteStage(int a)
	{
		FileHandle saveToRef = null;
		if ( a == 0 )
		{
			this.ReportFailure();
		}
		else
		{
			// The check and the set share one locked block. A run started while another is active
			// gets ProtocolException 532.
			object thisLock = this.engineLock;
			System.Threading.Monitor.Enter(thisLock);
			try
			{
				if ( busyStage != 0 )
				{
					throw new ProtocolException(532, StringTable.StringLookup.GetString(309594));
				}
				this.StartOperationTimer();
				busyStage = a;
			}
			finally
			{
				System.Threading.Monitor.Exit(thisLock);
			}
			saveToRef = null;
			try
			{
				// Stages other than 1 and 2 match no case here but still go through the cleanup
				// below.
				switch ( a)
				{
					case 1:
					{
						// Operation 5 resets the engine before its item list is refilled with the
						// session's parts.
						engine.RunOperation(5);
						int num = this.FieldCount();
						int num2 = this.FileCount();
						ExtendedArrayList parts = engine.GetItemList();
						for ( int i = 0; i < num; i++)
						{
							TextPart field = this.GetField(i);
							// Fields are changed in place: each gets its encoded label as content,
							// type index 0 and an empty type name.
							field.SetContent(StringUtil.EncodeDefault(field.Label()));
							field.SetTypeIndex(0);
							field.SetTypeName("");
							parts.Add(field);
						}
						for ( int i = 0; i < num2; i++)
						{
							MimePart file = this.GetFile(i);
							// A file part without a scheme is given the "file" scheme before it is
							// added.
							if ( ((LinkDescriptor)file).Scheme2().Length == 0 )
							{
								file.ParseScheme("file");
							}
							file.SetTypeIndex(4);
							file.SetTypeName("");
							parts.Add(file);
						}
						// The temp file is made only when there is at least one part. The engine
						// gets the file's full name as content and runs operation 3, and the
						// content type quotes the engine's target name. With no parts, no input
						// path or content type is set, but the method is still set.
						if ( num + num2 > 0 )
						{
							saveToRef = FileHandle.CreateTempFile(StringTable.StringLookup.GetString(315072), "boundary");
							engine.SetContent(StringUtil.EncodeDefault(saveToRef.GetFullName()));
							engine.RunOperation(3);
							this.SetContentType(StringTable.StringLookup.GetString(358704) + engine.GetTargetName() + "\"");
							// The finally deletes this file once the switch ends, so the body must
							// be consumed before ExecuteStage returns.
							this.SetInputPath(saveToRef.GetFullName());
						}
						this.SetMethod(2);
						break;
					}
					case 2:
					{
						this.SetFieldCount(0);
						this.SetFileCount(0);
						this.SetMethod(4);
						break;
					}
				}
			}
			finally
			{
				// The temp file is deleted even when the request failed; a failed delete is
				// reported through RaiseError and does not replace the original exception.
				if ( saveToRef != null )
				{
					try
					{
						saveToRef.DeleteEntry();
					}
					catch (Exception)
					{
						this.RaiseError(new ProtocolException(304, StringTable.StringLookup.GetString(315168) + saveToRef.GetName() + "' not allowed."));
					}
				}
				// Under the lock, a pending result with error code 201 triggers
				// StartProtocol(false, false), whose ProtocolException is ignored, and CheckEvents
				// then runs. The inner finally clears busyStage and attaches the thread even if
				// these throw.
				thisLock = this.engineLock;
				System.Threading.Monitor.Enter(thisLock);
				try
				{
					try
					{
						if ( Pending != null )
						{
							if ( Pending.GetErrorCode() == 201)
							{
								try
								{
									this.StartProtocol(false, false);
								}
								catch (ProtocolException)
								{
								}
							}
							((IEngineAccess)this).CheckEvents();
						}
					}
					finally
					{
						busyStage = 0;
						((ProxySocketClient)this).AttachCurrentThread();
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(thisLock);
				}
			}
		}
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

	public override void FireError(int errorCode, string description)
	{
		if ( listener != null )
		{
			listener.FireError(errorCode, description);
		}
	}

	public override void OnHeader(string field, string value)
	{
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

	/// <summary>
	/// Direction 0 is reported as upload progress: 0 at the start, the computed percent during the
	/// transfer, and 100 at the end. Other directions get the normal transfer events.
	/// </summary>
	public override void OnStartTransfer(int direction)
	{
		if ( listener != null )
		{
			if ( direction == 0 )
			{
				listener.FireUploadProgress(0);
			}
			else
			{
				listener.FireStartTransfer(direction);
			}
		}
	}

	public override void OnTransfer(int direction, long bytesTransferred, byte[] text)
	{
		if ( listener != null )
		{
			int n = Segments[direction].ComputePercent(bytesTransferred);
			if ( direction == 0 )
			{
				listener.FireUploadProgress(n);
			}
			else
			{
				listener.FireTransfer(direction, bytesTransferred, n, text);
			}
		}
	}

	public override void OnEndTransfer(int direction)
	{
		if ( listener != null )
		{
			if ( direction == 0 )
			{
				listener.FireUploadProgress(100);
			}
			else
			{
				listener.FireEndTransfer(direction);
			}
		}
	}
}
}
