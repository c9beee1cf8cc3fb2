/*
 * Collects recipients, builds the message body once per run through an inner upload session, and
 * forwards transfer events to a listening owner. Recipients are added with ListFolder or Enqueue,
 * and WriteData fills item 0 of the upload session with the text part. Reset runs one send: it
 * claims the idle state under engineLock, prepares the content once, executes, then clears the
 * prepared flag, deletes any temp file and returns to idle. While content is prepared, ListFolder
 * and WriteData throw error 166.
 */
namespace FileTransfer
{
using System;

using TResult =
System.String;

/// <summary>
/// Session that queues recipients, builds the encoded message body once per run and forwards
/// transfer events to the owner when the owner implements IFileMailerComponent.
/// </summary>
internal sealed class FileMailerSession : SmtpSession
{
    public FileMailerSession(object parent, object context) : base(parent, context)
    {
        state = 0;

        contentSuffix = IEngineAccess.Empty;
        prepared = false;
        tempFile = null;

        items = new ExtendedArrayList();
        itemNumber = 1;
        compressed = false;

        // If the parent is not an IFileMailerComponent, listener stays null and every event forwarder
        // below does nothing.
        if (parent is IFileMailerComponent)
        {
            listener = (IFileMailerComponent)parent;
        }

        // The upload session is capped at 1000 items, and its item 0 is a blank descriptor that
        // WriteData and OpenFile later work with. A ProtocolException from adding it is ignored.
        session = new UploadSession(null, context);
        session.SetMaxItems(1000);

        try
        {
            session.GetItemList().Add(new LinkDescriptor());
        }
        catch (ProtocolException)
        {
        }
    }


    public override void HandleStateChange(bool disposing)
    {
        // The inner upload session is disposed before the base class handles the change.
        if (session != null)
        {
            session.Dispose();
        }

        base.HandleStateChange(disposing);
    }


    protected internal override TResult ProcessCommand(OptionSpec option)
    {
        // Both options follow the same pattern. A flag query returns the current value appended to
        // IEngineAccess.Empty, and any other form stores the value and returns
        // IEngineAccess.Empty. Unmatched options go to the base class.
        if (option.MatchesName(StringTable.StringLookup.GetString(314994)))
        {
            if (option.IsFlag())
            {
                return IEngineAccess.Empty + itemNumber;
            }

            itemNumber = option.ValueAsInt();
        }
        else if (option.MatchesName(StringTable.StringLookup.GetString(315036)))
        {
            if (option.IsFlag())
            {
                return IEngineAccess.Empty + this.WaitRemaining();
            }

            this.SetCompressed(option.IsTruthy());
        }
        else
        {
            
            return base.ProcessCommand(option);
        }

        return IEngineAccess.Empty;
    }


    public void ListFolder(string address)
    {
        if (prepared)
        {
            throw new ProtocolException(166, StringTable.StringLookup.GetString(309594));
        }

        this.Enqueue(new MailRecipient(address, "", (StreamWrapper)null, ""));
    }


    public override void Reset()
    {
        RunAction(1);
    }


    public void Connect()
    {
        // Action 0 only calls ReportFailure and leaves state and the prepared content untouched.
        RunAction(0);
    }


    /// <summary>
    /// True only while no Reset run holds the session, because state is 0 exactly when idle.
    /// </summary>
    public bool CaptureStartTicks()
    {
        return state == 0;
    }


    protected internal override void ResetState8()
    {
        if (items != null)
        {
            // Queued recipients are dropped before the base reset runs.
            items.Clear();
        }

        base.ResetState8();
    }


    protected internal bool GetInitialPayload()
    {
        // Always true, so CloseQuietly always takes the temp-file branch of PrepareContent.
        return true;
    }


    protected internal void CloseQuietly()
    {
        if (!prepared)
        {
            PrepareContent(this.GetInitialPayload());
        }
    }


    private void PrepareContent(bool useTempFile)
    {
        if (prepared)
        {
            throw new ProtocolException(166, StringTable.StringLookup.GetString(309594));
        }

        // Item 1 is removed before the queued recipients are appended to the upload session's item
        // list.
        session.RemoveItem(1);
        ExtendedArrayList itemList = session.GetItemList();

        for (int index = 0; index < this.WaitBriefly(); index++)
        {
            
            MailRecipient item = (MailRecipient)items.ReadAt(index);

            // When compressed is set, each recipient's kind name is taken from its Path2 value
            // before it is added.
            if (compressed)
            {
                item.ApplyKindName(item.Path2());
            }

            itemList.Add(item);
        }

        if (this.WaitBriefly() > 0)
        {
            // With recipients queued, the temp-file branch writes the built content to a temporary
            // file and sends that file as input. The other branch writes in memory and appends the
            // decoded content to the body text. Either way, contentSuffix takes the session's raw
            // value.
            if (useTempFile)
            {
                tempFile = FileHandle.CreateTempFile(StringTable.StringLookup.GetString(315072), StringTable.StringLookup.GetString(224944));
                session.SetContent(StringUtil.EncodeDefault(tempFile.GetPathOrOriginal()));
                session.RunOperation(3);

                contentSuffix = session.GetRawValue();
                this.SetContentBase64(string.Concat(IEngineAccess.CrLf, StringTable.StringLookup.GetString(315082), IEngineAccess.CrLf, IEngineAccess.CrLf));
                this.SetInputPath(tempFile.GetPathOrOriginal());
            }
            else
            {
                session.RunFileWrite();
                contentSuffix = session.GetRawValue();
                this.SetContentBase64(string.Concat(IEngineAccess.CrLf, StringTable.StringLookup.GetString(315082), IEngineAccess.CrLf, IEngineAccess.CrLf, StringUtil.DecodeTextWithEncoding(session.ReadContent(), Codec.GetCharset())));
            }
        }
        else
        {
            // With no recipients queued, the body is just the decoded content of item 0 and no
            // input file is used.
            this.SetContentBase64(this.OpenFile());
            this.SetInputPath(IEngineAccess.Empty);
        }

        prepared = true;
    }


    private void RunAction(int action)
    {
        if (action == 0)
        {
            this.ReportFailure();
        }
        else if (action == 1)
        {
            // Checking and setting state under the lock lets only one run start. A second Reset
            // while state is 1 throws error 166.
            lock (engineLock)
            {
                if (state != 0)
                {
                    throw new ProtocolException(166, StringTable.StringLookup.GetString(309594));
                }

                this.GetProtocolRetry();
                state = action;
            }

            try
            {
                this.CloseQuietly();
                this.Execute(3);
            }
            finally
            {
                // This cleanup runs even if Execute throws. A failed temp-file delete is reported
                // through RaiseError as error 304 rather than thrown, and tempFile is cleared
                // either way so the next run starts fresh.
                prepared = false;
                if (tempFile != null)
                {
                    try
                    {
                        tempFile.DeleteEntry();
                    }
                    catch (Exception)
                    {
                        this.RaiseError(new ProtocolException(304, StringTable.StringLookup.GetString(315168) + tempFile.GetName() + StringTable.StringLookup.GetString(285300)));
                    }

                    tempFile = null;
                }

                lock (engineLock)
                {
                    state = 0;
                }
            }
        }

    }


    public override TResult GetCurrentPath()
    {
        // contentSuffix is set only by PrepareContent, so the path keeps the suffix from the last
        // prepared run.
        return base.GetCurrentPath() + contentSuffix;
    }


    public ExtendedArrayList IsPumpDisabled()
    {
        return items;
    }


    public int WaitBriefly()
    {
        return items.GetCount();
    }


    public bool WaitRemaining()
    {
        return compressed;
    }


    public void SetCompressed(bool value)
    {
        compressed = value;
    }


    public void Enqueue(MailRecipient recipient)
    {
        items.Add(recipient);
    }


    public TResult OpenFile()
    {
        try
        {
            // If reading item 0 raises a ProtocolException, an empty string is returned instead.
            return StringUtil.DecodeTextWithEncoding(session.GetItemContent(0), Codec.GetCharset());
        }
        catch (ProtocolException)
        {
            return "";
        }

    }


    public void WriteData(string text)
    {
        if (prepared)
        {
            throw new ProtocolException(166, StringTable.StringLookup.GetString(309594));
        }

        TResult charset = StringUtil.SecondaryKey;

        // When the codec charset matches StringUtil.SecondaryKey (ignoring case), item 0 gets
        // number 0 and a charset value. Any other non-empty charset keeps the charset value and
        // uses itemNumber. An empty charset sets only itemNumber and leaves the stored value
        // unchanged.
        if (StringUtil.EqualsIgnoreCase(charset, Codec.GetCharset()))
        {
            session.SetItemNumber(0, 0);
            session.SetItemValue(0, StringTable.StringLookup.GetString(315238) + Codec.GetCharset() + StringTable.StringLookup.GetString(19306));
        }
        else if (Codec.GetCharset().Length > 0)
        {
            session.SetItemValue(0, StringTable.StringLookup.GetString(315238) + Codec.GetCharset() + StringTable.StringLookup.GetString(19306));
            session.SetItemNumber(0, itemNumber);
        }
        else
        {
            session.SetItemNumber(0, itemNumber);
        }

        session.SetItemName(0, StringTable.StringLookup.GetString(258850));
        // A null text stores IEngineAccess.EmptyBytes instead of encoding.
        session.SetItemContent(0, (text != null) ? Codec.EncodeToBytes(text) : IEngineAccess.EmptyBytes);

    }


    public override void NotifyConnectionStatus(TResult connectionEvent, int statusCode, TResult description, TResult extra)
    {
        if (listener != null)
        {
            listener.FireConnectionStatus(connectionEvent, statusCode, description);
        }
    }


    public override void OnError(int direction, string message)
    {
        if (listener != null)
        {
            listener.FirePITrail(direction, message);
        }
    }


    public override void OnStatus(int direction)
    {
        if (listener != null)
        {
            listener.FireStartTransfer(direction);
        }
    }


    public override void OnDataBlock(int direction, long bytesTransferred, byte[] data)
    {
        if (listener != null)
        {
            // The percentage comes from the segment for the same direction, indexed by the
            // direction value.
            listener.FireTransfer(direction, bytesTransferred, Segments[direction].ComputePercent(bytesTransferred));
        }
    }


    public override void OnFinished(int direction)
    {
        if (listener != null)
        {
            listener.FireEndTransfer(direction);
        }
    }


    public override void FireError(int errorCode, TResult description)
    {
        if (listener != null)
        {
            listener.FireError(errorCode, description);
        }
    }

    private IFileMailerComponent listener;
    private int state;
    private UploadSession session;
    private TResult contentSuffix;
    private bool prepared;
    private FileHandle tempFile;
    private ExtendedArrayList items;
    private int itemNumber;
    private bool compressed;

}


}
