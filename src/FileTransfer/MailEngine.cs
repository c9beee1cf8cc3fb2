/*
 * Drives a line-based mail retrieval session on top of ProtocolChannel. The public Begin* methods
 * and several setters and getters call RunCommand with a numeric command code. RunCommand allows
 * one command at a time through pendingCommand under SyncRoot and sends each request through
 * SendExpectingOk, which throws unless the reply line has the expected prefix. For multi-line
 * replies it sets receiveState and blocks in WaitForReceiveEnd while NotifyDataIn, called per
 * incoming line, routes data by receiveState: header lines go into headers and listEntries, body
 * lines are unstuffed, written out and buffered, and listing lines are parsed into numbered
 * events. The results (counts, headers, extracted fields, buffered body) are read back through
 * getters, and events are forwarded to the IPopComponent host or listener when one is set.
 */
namespace FileTransfer
{
   using System;

   internal sealed partial class MailEngine : ProtocolChannel
   {
      protected internal static byte[] DataLineEnding;
      protected internal static byte[] DataBlockEnding;
      /// <summary>
      /// Header names whose accumulated values are reloaded into listEntries when a continuation
      /// line follows them. They come from the same lookups that NotifyDataIn compares named header
      /// lines against.
      /// </summary>
      private static string PrimaryListHeader;
      private static string SecondaryListHeader;

      /// <summary>
      /// Tail of the greeting line from a marker onward. It is null after OpenSession until a
      /// greeting containing the marker is read, and ComputeDigest throws while it is null.
      /// </summary>
      private string greetingToken;
      /// <summary>
      /// Non-zero while RunCommand is executing a command. A second command started meanwhile
      /// throws ProtocolException 174, and IsIdle reports whether this is 0.
      /// </summary>
      private int pendingCommand;
      /// <summary>
      /// Selects how NotifyDataIn treats incoming lines: 0 hands them to the base class, 1 treats
      /// them as message headers, 2 as message body, 3 as number/size listing lines and 4 as
      /// number/id listing lines. WaitForReceiveEnd blocks until it returns to 0.
      /// </summary>
      private int receiveState;
      /// <summary>
      /// Message count and total size parsed by ReadMailboxStatus, exposed through GetReplyCode and
      /// GetByteCount.
      /// </summary>
      private int messageCount;
      private long totalSize;
      /// <summary>
      /// Message number used by the retrieve, size, delete-style and id commands.
      /// SetRequestedStreams keeps it at 1 or above.
      /// </summary>
      private int messageNumber;
      /// <summary>
      /// Chooses the retrieve command in command 3: -1 selects the form built from lookups 336454
      /// and 336466, 0 selects the form from lookup 336474, and a positive value is appended as a
      /// count. SetPendingCommand never stores -1, so only BeginRetry reaches that form.
      /// </summary>
      private int maxLines;
      /// <summary>
      /// When true, header lines are written to the output and buffered as well, and the output
      /// file is opened before the headers arrive rather than at the body.
      /// </summary>
      private bool captureMessage;
      /// <summary>
      /// Body bytes delivered so far, counted after unstuffing plus 2 for each complete line. It is
      /// reset when each retrieval starts.
      /// </summary>
      private long bytesReceived;
      private string commandText;
      private string user;
      private string password;
      private string authParameter;
      private bool decodeHeaders;
      /// <summary>
      /// Name of the most recent named header line. It persists across continuation lines so those
      /// lines still reach the content-type check.
      /// </summary>
      private string lastHeaderName;
      private ExtendedArrayList headers;
      /// <summary>
      /// Holds the raw retrieved message. It is null until ResetMessageState creates it and is
      /// nulled again by SetRequestedStreams.
      /// </summary>
      private GrowableByteBuffer messageBuffer;
      /// <summary>
      /// Cached size from command 10; 0 means not fetched yet.
      /// </summary>
      private int messageSize;
      /// <summary>
      /// True when the next data chunk starts a new line, so the leading-byte check in body state
      /// applies only to line starts, not to the later pieces of a split line.
      /// </summary>
      private bool atLineStart;
      private bool fetchSize;
      /// <summary>
      /// Cap on the number of stored headers; -1 means unlimited.
      /// </summary>
      private int maxHeaders;
      private ExtendedArrayList listEntries;
      /// <summary>
      /// Index in headers of the header that continuation lines extend, or -1 when continuation
      /// lines must not be appended.
      /// </summary>
      private int lastHeaderIndex;
      private string name;
      private string modified;
      private string created;
      private string permissions;
      private string owner;
      private string group;
      /// <summary>
      /// Charset from the charset options, applied to Codec by PrepareTransfer before every
      /// command.
      /// </summary>
      private string charset;
      private IPopComponent component;
      /// <summary>
      /// When false, received data is still written out but not kept in messageBuffer.
      /// </summary>
      private bool keepMessageData;

      public MailEngine(object host, object context) : base(host, context)
      {
         greetingToken = "";
         pendingCommand = 0;
         receiveState = 0;
         messageCount = 0;
         totalSize = 0;
         messageNumber = 1;
         maxLines = 0;
         captureMessage = false;
         commandText = "";
         user = "";
         password = "";
         authParameter = "";
         decodeHeaders = true;
         lastHeaderName = "";
         headers = new ExtendedArrayList();
         messageBuffer = null;
         messageSize = 0;
         atLineStart = false;
         fetchSize = false;
         maxHeaders = -1;
         listEntries = new ExtendedArrayList();
         lastHeaderIndex = -1;
         name = IEngineAccess.Empty;
         modified = IEngineAccess.Empty;
         created = IEngineAccess.Empty;
         permissions = IEngineAccess.Empty;
         owner = IEngineAccess.Empty;
         group = IEngineAccess.Empty;
         charset = IEngineAccess.Empty;
         component = null;
         keepMessageData = true;

         if (host is IPopComponent) {
            component = (IPopComponent)host;
         }

         // The length of this payload is subtracted from Segments[1].TotalBytes for every header
         // line, so header bytes are removed from the progress total.
         SetInitialPayload(IEngineAccess.NewLineBytes);

         // A ProtocolException from these defaults is swallowed so construction does not fail.
         try {
            SetProtocolBuffer(262144);
            SetProxyPort(110);
         } catch (ProtocolException) {
         }
      }

      /// <summary>
      /// If the listener is not an IPopComponent, the earlier component stays in place and only the
      /// base class sees the new listener.
      /// </summary>
      public override void SetListener(object listener)
      {
         if (listener is IPopComponent) {
            component = (IPopComponent)listener;
         }

         base.SetListener(listener);
      }

      public override void SetMode(int mode)
      {
         // Mode 6 also turns on UseEncryption before the base class records the mode.
         if (mode == 6) {
            UseEncryption = true;
         }

         base.SetMode(mode);
      }

      /// <summary>
      /// Each branch matches the option name. In flag form (IsFlag) it returns the current value as
      /// text; otherwise it stores the new value and falls through to return Empty. The charset
      /// branch records the raw value and still lets the base class handle the option, and
      /// unmatched options go only to the base class.
      /// </summary>
      protected internal override string ProcessCommand(OptionSpec option)
      {
         if (option.MatchesName(StringTable.StringLookup.Get(295608)))
         {
            if (option.IsFlag())
            {
               return IEngineAccess.Empty + maxHeaders;
            }
            maxHeaders = option.ValueAsInt();
         }
         else
         if (option.MatchesName(StringTable.StringLookup.Get(327070)))
         {
            if (option.IsFlag())
            {
               return IEngineAccess.Empty + captureMessage;
            }
            captureMessage = option.IsTruthy();
         }
         else
         if (option.MatchesName(StringTable.StringLookup.Get(336046)))
         {
            if (option.IsFlag())
            {
               return IEngineAccess.Empty + fetchSize;
            }
            fetchSize = option.IsTruthy();
         }
         else
         if (option.MatchesName(StringTable.StringLookup.Get(321670)))
         {
            if (option.IsFlag())
            {
               return IEngineAccess.Empty + authParameter;
            }
            authParameter = option.GetValue();
         }
         else
         if (option.MatchesName(StringTable.StringLookup.Get(321716)))
         {
            if (option.IsFlag())
            {
               return IEngineAccess.Empty + GetEncodeFileNames();
            }
            SetHeadersEnabled(option.IsTruthy());
         }
         else
         if (option.MatchesName(StringTable.StringLookup.Get(336078)))
         {
            if (option.IsFlag())
            {
               return IEngineAccess.Empty + keepMessageData;
            }
            keepMessageData = option.IsTruthy();
         }
         else
         if (option.MatchesName(StringTable.StringLookup.Get(285172)) || option.MatchesName(StringTable.StringLookup.Get(285190)))
         {
            if (!option.IsFlag())
            {
               charset = option.GetRawValue();
            }
            return base.ProcessCommand(option);
         }
         else
         {
            return base.ProcessCommand(option);
         }

         return IEngineAccess.Empty;
      }

      public void BeginConnect()
      {
         SetState(1);
      }

      public void BeginLogin()
      {
         SetState(4);
      }

      public void BeginAuthenticate()
      {
         SetState(2);
      }

      public void BeginTransfer()
      {
         // Command 5 runs with the charset already applied by PrepareTransfer; clearing it
         // afterwards means later commands use an empty charset.
         SetState(5);
         charset = IEngineAccess.Empty;
      }

      public override void Terminate()
      {
         // Resetting receiveState under the same lock means later incoming lines go to the base
         // handler instead of a half-finished retrieval.
         lock (SyncRoot) {
            base.Terminate();
            receiveState = 0;
         }
      }

      public void BeginSizedReceive()
      {
         // Segments[1] is the progress record for received data. When fetchSize is set,
         // GetRemoteFileSize runs command 10 to completion first, and header lines then count down
         // from that total.
         TransferProgress progress = Segments[1];
         progress.TotalBytes = fetchSize ? GetRemoteFileSize() : 0;
         SetState(3);
      }

      public void BeginRetry()
      {
         // Forces the maxLines -1 retrieve form for this one retrieval; the finally block restores
         // the previous value even if the command throws.
         int savedMaxLines = maxLines;
         maxLines = -1;
         try {
            SetState(3);
         } finally {
            maxLines = savedMaxLines;
         }
      }

      public void BeginUpload()
      {
         SetState(7);
      }

      public void BeginQuit()
      {
         SetState(8);
      }

      public string TranslateText(string text)
      {
         return DateValue.NormalizeToLocal(text);
      }

      public void ApplyArguments(StreamWrapper stream)
      {
         SetOutputStream(stream);

         // The output path is cleared only when a stream was actually set, so output goes to the
         // stream rather than to a file.
         if (OutputStream != null) {
            OutputPath = IEngineAccess.Empty;
         }
      }

      /// <summary>
      /// Traces the command with OnError(0), sends it, traces the reply line with OnError(1) and
      /// throws ProtocolException 171, with the line embedded, unless the reply starts with lookup
      /// 19362. ReadGreeting passes null, so no outgoing trace is made and only the reply is traced
      /// and checked.
      /// </summary>
      private void SendExpectingOk(string command)
      {
         if (command != null) {
            lock (SyncRoot) {
               OnError(0, command);
            }
         }

         SendCommand(command, IEngineAccess.NewLine);

         lock (SyncRoot) {
            OnError(1, CurrentLine);
         }

         if (!CurrentLine.StartsWith(StringTable.StringLookup.Get(19362))) {
            throw new ProtocolException(171, StringTable.StringLookup.Get(336120) + CurrentLine + StringTable.StringLookup.Get(2440));
         }
      }

      /// <summary>
      /// Scans every stored header and copies the value of each recognised one into its field. A
      /// repeated header overwrites the earlier value, so the last occurrence wins. Command 3 calls
      /// this after the retrieval has finished.
      /// </summary>
      private void ApplyHeaderFields()
      {
         for (int i = 0; i < headers.GetCount(); i ++) {
            NameValue hdr = (NameValue)(headers.ReadAt(i));
            if (hdr.NameEquals(StringTable.StringLookup.Get(331094))) {
               name = hdr.GetValue();
            } else
            if (hdr.NameEquals(StringTable.StringLookup.Get(330986))) {
               modified = hdr.GetValue();
            } else
            if (hdr.NameEquals(StringTable.StringLookup.Get(258946))) {
               created = hdr.GetValue();
            } else
            if (hdr.NameEquals(StringTable.StringLookup.Get(336164))) {
               permissions = hdr.GetValue();
            } else
            if (hdr.NameEquals(StringTable.StringLookup.Get(330998))) {
               owner = hdr.GetValue();
            } else
            if (hdr.NameEquals(StringTable.StringLookup.Get(67480))) {
               group = hdr.GetValue();
            }
         }
      }

      private void ResetMessageState()
      {
         // Clears the extracted fields and lastHeaderName so nothing from a previous message
         // carries over. The new buffer means each retrieval starts from empty data.
         group = owner = permissions = created = modified = name = lastHeaderName = IEngineAccess.Empty;

         headers.Clear();
         messageBuffer = new GrowableByteBuffer();
      }

      /// <summary>
      /// Turns on automatic receiving and waits under SyncRoot until NotifyDataIn sets receiveState
      /// back to 0, then turns automatic receiving off again.
      /// </summary>
      private void WaitForReceiveEnd()
      {
         lock (SyncRoot) {
            SetAutoReceive(true);

            while (receiveState != 0) {
               WaitRemaining();
            }
         }

         SetAutoReceive(false);
      }

      private void ReadMailboxStatus()
      {
         // The count is read from index 4 up to the first space at or after index 5, and the size
         // from after that space. For example, "xxx 3 1200" gives 3 and 1200. A reply that does
         // not parse lets int.Parse or long.Parse throw to the caller.
         SendExpectingOk(StringTable.StringLookup.Get(336172));
         int sp = CurrentLine.IndexOf(' ',5);
         string s0 = StringUtil.SubstringRange(CurrentLine,4,sp);
         messageCount = int.Parse(s0);
         s0 = StringUtil.SubstringFrom(CurrentLine,sp + 1);

         totalSize = long.Parse(s0);
      }

      internal void PrepareTransfer()
      {
         // Resets the codec and reapplies the current charset so each command starts with fresh
         // decoding state.
         GetActive();
         Codec.Reset();
         Codec.SetCharset(charset);
      }

      public bool IsIdle()
      {
         return (pendingCommand == 0);
      }

      public void SetState(int command)
      {
         RunCommand(command);
      }

      /// <summary>
      /// Command 0 only reports a failure and takes no lock. Any other command claims
      /// pendingCommand under SyncRoot, or throws if one is already running, then runs its case.
      /// The finally block always clears pendingCommand, even when the case throws.
      /// </summary>
      private void RunCommand(int command)
      {
         string challenge;
         byte[] signature;
         DelimitedFormatter formatter;
         RequestBuilder builder;
         string request;
         string clientName;
         string retrieveCommand;

         if (command == 0)
         {
            ReportFailure();
            return;
         }

         lock (SyncRoot) {
            if (pendingCommand != 0) {
               throw new ProtocolException(174,StringTable.StringLookup.Get(309594));
            }
            PrepareTransfer();
            pendingCommand = command;
         }

         try {
            switch (command)
            {
               case 1:
                  // A new session is opened and the greeting read only when ResetState() returns
                  // false.
                  if (!ResetState()) {
                     OpenSession();
                  }

                  // Mode picks the login sequence. Every step goes through SendExpectingOk, so any
                  // rejected reply aborts the command with an exception. A Mode outside 0 to 6
                  // skips login and reads the status directly.
                  switch (Mode)
                  {
                     case 0:
                        SendExpectingOk(StringTable.StringLookup.Get(336184) + user);
                        SendExpectingOk(StringTable.StringLookup.Get(336198) + password);
                        break;
                     case 1:
                        SendExpectingOk(StringTable.StringLookup.Get(314560));

                        // The challenge is the reply text after the first occurrence of lookup
                        // 6374. The signature computed from it with user and password is sent as
                        // the next line.
                        challenge = StringUtil.SubstringFrom(CurrentLine,CurrentLine.IndexOf(StringTable.StringLookup.Get(6374)) + 1);
                        signature = ComputeSignature(StringUtil.EncodeDefault(challenge),user,password);

                        SendExpectingOk(StringUtil.DecodeDefault(signature));
                        break;
                     case 2:
                        SendExpectingOk(StringTable.StringLookup.Get(336212));

                        // This is a two-round exchange: the first message carries an empty
                        // challenge, and the second carries the reply text after lookup 6374.
                        SendExpectingOk(EncryptCredentials(StringTable.StringLookup.Get(288620),user,password,GetProxyHost(),""));
                        SendExpectingOk(EncryptCredentials(StringTable.StringLookup.Get(288620),user,password,GetProxyHost(),StringUtil.SubstringFrom(CurrentLine,CurrentLine.IndexOf(StringTable.StringLookup.Get(6374)) + 1)));
                        break;
                     case 3:
                        // Needs greetingToken from the greeting; ComputeDigest throws
                        // ProtocolException 10000 if the greeting had no marker.
                        SendExpectingOk(StringTable.StringLookup.Get(336234) + user + StringTable.StringLookup.Get(6374) + ComputeDigest());
                        break;
                     case 4:
                        formatter = new DelimitedFormatter();
                        formatter.SetMode(1);
                        SendExpectingOk(StringTable.StringLookup.Get(336248) + formatter.Format(user,password,authParameter));
                        break;
                     case 5:
                        builder = new RequestBuilder();
                        builder.SetMode(1);
                        builder.SetClient(StringTable.StringLookup.Get(336274) + GetDirectory());
                        SendExpectingOk(StringTable.StringLookup.Get(336286));
                        builder.ParseInput(StringUtil.SubstringFrom(CurrentLine,CurrentLine.IndexOf(StringTable.StringLookup.Get(6374)) + 1));
                        request = builder.Format(user,password,authParameter);
                        // Occurrences of lookup 42034 are removed so the formatted request goes
                        // out as a single command line.
                        SendExpectingOk(request.Replace(StringTable.StringLookup.Get(42034),""));
                        break;
                     case 6:
                        clientName = ((ProxySocketClient)this).GetAttempts();
                        // A null or empty value falls back to a name built from lookup 336320 and
                        // the proxy host.
                        if (clientName == null || clientName.Length == 0) {
                           clientName = StringTable.StringLookup.Get(336320) + GetProxyHost();
                        }

                        SendExpectingOk(StringTable.StringLookup.Get(336334));
                        SendExpectingOk(EncryptCredentials(StringTable.StringLookup.Get(314656),user,password,clientName,""));
                        SendExpectingOk(BuildCommand(StringUtil.SubstringFrom(CurrentLine,CurrentLine.IndexOf(StringTable.StringLookup.Get(6374)) + 1),user));
                        break;
                  }
                  // Every successful login ends by refreshing messageCount and totalSize.
                  ReadMailboxStatus();
                  break;
               case 2:
                  // Runs only when ResetState() returns true. SetActive3(false) runs in the
                  // finally block even when the command is rejected.
                  if (ResetState()) {
                     try {
                        lock (SyncRoot) {
                           OnError(2,StringTable.StringLookup.Get(336360));
                        }
                        SendExpectingOk(StringTable.StringLookup.Get(314758));
                     } finally {
                        SetActive3(false);
                     }
                  }
                  break;
               case 3:
                  listEntries.Clear();

                  lock (SyncRoot) {
                     // Message state is reset and the command built under the lock so readers
                     // never see a half-reset message. For example, messageNumber 2 with maxLines
                     // 10 gives lookup 336454 + "2" + lookup 6374 + "10".
                     ResetMessageState();

                     if (maxLines == -1)
                     {
                        retrieveCommand = StringTable.StringLookup.Get(336454) + messageNumber + StringTable.StringLookup.Get(336466);
                     }
                     else
                     if (maxLines == 0)
                     {
                        retrieveCommand = StringTable.StringLookup.Get(336474) + messageNumber;
                     }
                     else
                     {
                        retrieveCommand = StringTable.StringLookup.Get(336454) + messageNumber + StringTable.StringLookup.Get(6374) + maxLines;
                     }
                  }

                  SendExpectingOk(retrieveCommand);
                  // receiveState is set only after the command was accepted. From then on,
                  // incoming lines are treated as headers.
                  receiveState = 1;
                  bytesReceived = 0;

                  // With capture on, the output file is opened before the headers so they are
                  // written too. Open errors are logged and raised, but the retrieval continues.
                  if (captureMessage) {
                     if (OutputPath.Length != 0) {
                        try {
                           OpenOutputFile(0L);
                        } catch (ProtocolException e) {
                           LogError(e);
                           RaiseError(e);
                        }
                     }
                     OnStatus(1);
                  }

                  // Blocks until the body terminator is seen, then copies the recognised header
                  // values into the field properties.
                  WaitForReceiveEnd();
                  ApplyHeaderFields();
                  break;
               case 4:
                  SendExpectingOk(StringTable.StringLookup.Get(336440) + messageNumber);
                  ReadMailboxStatus();
                  break;
               case 5:
                  SendExpectingOk(StringTable.StringLookup.Get(313288));
                  break;
               case 6:
                  if (commandText.Length > 0) {
                     SendExpectingOk(commandText);
                  }
                  break;
               case 7:
                  SendExpectingOk(StringTable.StringLookup.Get(188794));
                  // The listing reply is parsed line by line in NotifyDataIn state 3, and the wait
                  // ends when a line fails to parse.
                  receiveState = 3;

                  WaitForReceiveEnd();
                  break;
               case 8:
                  SendExpectingOk(StringTable.StringLookup.Get(336488));
                  // The same as command 7, but state 4 parses each line as a number and an id.
                  receiveState = 4;

                  WaitForReceiveEnd();
                  break;
               case 9:
                  // Commands 9, 10 and 11 only send and check; GetByteCount, GetRemoteFileSize and
                  // GetReplyText parse CurrentLine after they return.
                  ReadMailboxStatus();
                  break;
               case 10:
                  SendExpectingOk(StringTable.StringLookup.Get(336500) + messageNumber);
                  break;
               case 11:
                  SendExpectingOk(StringTable.StringLookup.Get(336514) + messageNumber);
                  break;
            }
         } finally {
            lock (SyncRoot) {
               try {
                  // After an error with code 201, a protocol restart is attempted and its failure
                  // ignored. GetOutputPath is then called for any recorded error.
                  if (LastError != null) {
                     if (LastError.GetErrorCode() == 201) {
                        try {
                           StartProtocol(false,true);
                        } catch (ProtocolException) {
                        }
                     }
                     GetOutputPath();
                  }
               } finally {
                  pendingCommand = 0;
                  AttachCurrentThread();
               }
            }
         }
      }

      /// <summary>
      /// Clears the counters and nulls greetingToken so a digest login fails unless this greeting
      /// supplies a token. SetRequestedStreams(1) also drops any cached message data.
      /// </summary>
      private void OpenSession()
      {
         messageCount = 0;
         totalSize = 0;
         greetingToken = null;
         OnError(2,StringTable.StringLookup.Get(314452));

         GetOutputPath();
         SetRequestedStreams(1);
         ReadGreeting();
      }

      private void ReadGreeting()
      {
         SendExpectingOk(null);
         // The token keeps the greeting text from the marker onward, marker included.
         int start = CurrentLine.IndexOf(StringTable.StringLookup.Get(19518));
         if (start > -1) {
            greetingToken = StringUtil.SubstringFrom(CurrentLine,start);
         }
      }

      private string ComputeDigest()
      {
         if (greetingToken == null) {
            throw new ProtocolException(10000,StringTable.StringLookup.Get(336528));
         }

         // The token and password are joined and passed through DecryptText modes 6 and then 8.
         return StringUtil.DecryptText(8,StringUtil.DecryptText(6,greetingToken + password));
      }

      public void SetHeadersEnabled(bool val)
      {
         decodeHeaders = val;
      }

      public bool GetEncodeFileNames()
      {
         return decodeHeaders;
      }

      public ExtendedArrayList GetFileEntries()
      {
         return listEntries;
      }

      /// <summary>
      /// These accessors map onto the proxy host and port and the user and password fields. The
      /// setters store null as Empty.
      /// </summary>
      public string GetDirectory()
      {
         return GetProxyHost();
      }

      public void SetDirectory(string value)
      {
         SetProxyHost(value);
      }

      public int GetMode()
      {
         return GetProxyPort();
      }

      public void SetTransferType(int n)
      {
         SetProxyPort(n);
      }

      public string GetRemotePath()
      {
         return user;
      }

      public void SetRemotePath(string value)
      {
         user = (value != null ? value : IEngineAccess.Empty);
      }

      public string GetLocalPath()
      {
         return password;
      }

      public void SetLocalPath(string value)
      {
         password = (value != null ? value : IEngineAccess.Empty);
      }

      /// <summary>
      /// Outside a state where ResetState() returns true, nothing is sent. Any failure, including a
      /// rejected reply, yields "". Otherwise the result is the reply text after the first space at
      /// or after index 4.
      /// </summary>
      public string GetReplyText()
      {
         if (!ResetState()) {
            return "";
         }

         try {
            RunCommand(11);
            return StringUtil.SubstringFrom(CurrentLine,CurrentLine.IndexOf(' ',4) + 1);
         } catch (Exception) {
            return "";
         }
      }

      /// <summary>
      /// Returns the count from the last status read; it does not query the server.
      /// </summary>
      public int GetReplyCode()
      {
         return messageCount;
      }

      public long GetByteCount()
      {
         // Failures are ignored, so the last known total is returned when the refresh fails.
         try {
            RunCommand(9);
         } catch (Exception) {
         }

         return totalSize;
      }

      public int GetTransferMode()
      {
         return messageNumber;
      }

      public void SetRequestedStreams(int n)
      {
         lock (SyncRoot) {
            // Values below 1 become 1; for example, 0 or -3 both give 1. Headers, buffer and
            // cached size are dropped because they belong to the previously selected message.
            messageNumber = (n >= 1) ? n : 1;

            headers.Clear();
            messageBuffer = null;
            messageSize = 0;
         }
      }

      public int GetRemoteFileSize()
      {
         if (!ResetState()) {
            return 0;
         }

         // The size is cached. A failed query leaves 0, so the next call tries again.
         if (messageSize == 0) {
            try {
               RunCommand(10);
               messageSize = int.Parse(StringUtil.SubstringFrom(CurrentLine,CurrentLine.IndexOf(' ',4) + 1));
            } catch (Exception) {
            }
         }

         return messageSize;
      }

      public int GetPendingCommand()
      {
         return maxLines;
      }

      public void SetPendingCommand(int n)
      {
         // Negative values become 0, which selects the plain retrieve form.
         maxLines = n <= 0 ? 0 : n;
      }

      public bool IsPassiveMode()
      {
         return captureMessage;
      }

      public void SetPassiveMode(bool value)
      {
         captureMessage = value;
      }

      public void SetUserName(string value)
      {
         // The text is sent at once as a raw command; an empty value sends nothing because command
         // 6 checks its length.
         commandText = value == null ? IEngineAccess.Empty : value;
         RunCommand(6);
      }

      public ExtendedArrayList GetResponseHeaders()
      {
         // Returns the live list itself, so later retrievals change what the caller holds.
         lock (SyncRoot) {
            return headers;
         }
      }

      public string GetDataChannelText()
      {
         lock (SyncRoot) {
            if (messageBuffer == null) {
               return IEngineAccess.Empty;
            }
            try {
               // Decodes with the encoding taken from the content type. If that throws a
               // ProtocolException, the buffer is decoded with DecodeAll instead.
               return messageBuffer.DecodeWithEncoding();
            } catch (ProtocolException) {
               return messageBuffer.DecodeAll();
            }
         }
      }

      public string GetHeaderText()
      {
         string val = "";
         for (int i = 0; i < headers.GetCount(); i ++) {
            if (((NameValue)(headers.GetAt(i))).GetName().Length > 0) {
               // Each header becomes its name plus lookup 1324 (the name is left out for unnamed
               // entries), then lookup 6374, the value and lookup 42034.
               val = val + ((NameValue)(headers.GetAt(i))).GetName() + StringTable.StringLookup.Get(1324);
            }
            val = val + StringTable.StringLookup.Get(6374) + ((NameValue)(headers.GetAt(i))).GetValue() + StringTable.StringLookup.Get(42034);
         }

         return val;
      }

      public byte[] GetDataChannelBytes()
      {
         return (messageBuffer == null) ? IEngineAccess.EmptyBytes : messageBuffer.ToArray();
      }

      public string GetName()
      {
         return name;
      }

      public string GetModified()
      {
         return modified;
      }

      public string GetCreated()
      {
         return created;
      }

      public string GetPermissions()
      {
         return permissions;
      }

      public string GetOwner()
      {
         return owner;
      }

      public string GetGroup()
      {
         return group;
      }

      public override void NotifyConnectionStatus(string connectionEvent, int statusCode, string description, string extra)
      {
         // The extra argument is not forwarded.
         if (component != null) {
            component.FireConnectionStatus(connectionEvent,statusCode,description);
         }
      }

      public override void NotifyConnected(int statusCode, string description)
      {
         if (statusCode == 0) {
            OnError(2,StringTable.StringLookup.Get(314832));
         } else {
            // Any non-zero status raises ProtocolException 172 through RaiseError.
            RaiseError(new ProtocolException(172,StringTable.StringLookup.Get(314856)));
         }
      }

      public override void NotifyDisconnected(int statusCode, string description)
      {
         if (statusCode == 0) {
            OnError(2,StringTable.StringLookup.Get(314924));
         } else {
            RaiseError(new ProtocolException(172,StringTable.StringLookup.Get(314856)));
         }
      }

      private void BeginMessageBody()
      {
         // Without capture the output file is opened here, so only the body is written. With
         // capture it was already opened by command 3.
         if (!captureMessage && OutputPath.Length != 0) {
            try {
               OpenOutputFile(0L);
            } catch (ProtocolException e) {
               LogError(e);
               RaiseError(e);
            }
         }

         atLineStart = true;
         receiveState = 2;
         OnStatus(1);
         // Reset so that body lines are never treated as continuations of a header.
         lastHeaderIndex = -1;
      }

      public override void NotifyDataIn(byte[] msgData, bool lineComplete)
      {
         // A one-byte complete line of value 46 ends the headers early. Because receiveState is
         // now 2, the same line then falls into the body case, where it is read as the terminator
         // and ends the retrieval.
         if (receiveState == 1 && lineComplete && msgData.Length == 1 && msgData[0] == 46)
         {
            BeginMessageBody();
         }

         string line;
         int idx;

         switch (receiveState)
         {
            case 0:
               base.NotifyDataIn(msgData, lineComplete);
               break;
            case 1:
               // With capture on, header lines are written and buffered just like body lines.
               if (captureMessage) {
                  try {
                     WriteChunk(msgData,lineComplete ? IEngineAccess.NewLineBytes : IEngineAccess.EmptyBytes);
                  } catch (ProtocolException e) {
                     LogError(e);
                     RaiseError(e);
                  }

                  if (messageBuffer != null && keepMessageData) {
                     messageBuffer.SetOrAppend(msgData).Append(lineComplete ? IEngineAccess.NewLineBytes : IEngineAccess.EmptyBytes);
                  }
               }

               if (lineComplete) {
                  // An empty complete line ends the headers. The total is reduced only when it
                  // would not go negative.
                  if (msgData.Length == 0) {
                     if (Segments[1].TotalBytes >= GetInitialPayload().Length) {
                        Segments[1].TotalBytes -= GetInitialPayload().Length;
                     }
                     BeginMessageBody();
                  } else {
                     // For example, a 20-byte header line with a 2-byte payload takes 22 from the
                     // total, but only if at least 22 remain.
                     if (Segments[1].TotalBytes >= (msgData.Length + GetInitialPayload().Length)) {
                        Segments[1].TotalBytes -= (msgData.Length + GetInitialPayload().Length);
                     }

                     string ln = StringUtil.DecodePlatformBytes(msgData);
                     // HeaderFieldList splits the line into a header name and a value. A line
                     // without a name is treated as a continuation.
                     string hName = HeaderFieldList.ExtractScheme(ln);
                     string val = HeaderFieldList.ExtractAuthority(ln);

                     if (decodeHeaders) {
                        val = Codec.DecodeHeader(val);
                     }

                     // The header is stored first, so a continuation is already appended before
                     // its full value is reloaded below.
                     AddHeader(hName,val);

                     // A named header matching lookup 336582 or 336590 loads rows from its value
                     // in mode 0 or 1.
                     if (hName.Length > 0) {
                        if (StringUtil.EqualsIgnoreCase(hName,StringTable.StringLookup.Get(336582))) {
                           SegmentReader.LoadRows(listEntries,val,0);
                        } else if (StringUtil.EqualsIgnoreCase(hName,StringTable.StringLookup.Get(336590))) {
                           SegmentReader.LoadRows(listEntries,val,1);
                        }
                     } else
                     if (val.Length > 0 && lastHeaderIndex > -1) {
                        try {
                           NameValue hdr = (NameValue)(headers.GetAt(lastHeaderIndex));
                           if (StringUtil.EqualsIgnoreCase(PrimaryListHeader,hdr.GetName())) {
                              SegmentReader.LoadRows(listEntries,hdr.GetValue(),0);
                           } else
                           if (StringUtil.EqualsIgnoreCase(SecondaryListHeader,hdr.GetName())) {
                              SegmentReader.LoadRows(listEntries,hdr.GetValue(),1);
                           }
                        } catch (ProtocolException e) {
                           LogError(e);
                           RaiseError(e);
                        }
                     }

                     // Only named lines update lastHeaderName, so continuation lines of the
                     // content-type header also reach Codec.SetContentType.
                     if (hName.Length > 0) {
                        lastHeaderName = hName;
                     }

                     if (StringUtil.EqualsIgnoreCase(lastHeaderName,StringTable.StringLookup.Get(105196)))
                     {
                        Codec.SetContentType(val);

                        // The buffer's encoding follows the charset the codec derived from the
                        // content type.
                        if (messageBuffer != null) {
                           messageBuffer.SetEncoding(Codec.GetCharset());
                        }
                     }
                  }
               }
               break;
            case 2:
               int dataLineLen = msgData.Length;
               // A leading byte of value 46 at a line start is dropped. If nothing remains, the
               // line is the terminator: the reply is read, the end of transfer is reported,
               // receiveState returns to 0, and the pulse on SyncRoot wakes WaitForReceiveEnd.
               if (atLineStart && dataLineLen > 0 && msgData[0] == 46) {
                  dataLineLen -= 1;

                  if (dataLineLen == 0) {
                     SendAndReadReply();
                     OnFinished(1);

                     receiveState = 0;
                     NetworkHelpers.PulseAll(SyncRoot);
                     break;
                  }

                  byte[] data = msgData;
                  msgData = new byte[dataLineLen];
                  Utilities.CopyArray(data,1,msgData,0,dataLineLen);
               }

               atLineStart = lineComplete;
               // For example, a complete 5-byte line starting with byte 46 counts 4 data bytes
               // plus 2, so the count grows by 6.
               bytesReceived += dataLineLen;
               if (lineComplete) {
                  bytesReceived += 2;
               }

               try {
                  WriteChunk(msgData,lineComplete ? IEngineAccess.NewLineBytes : IEngineAccess.EmptyBytes);
               } catch (ProtocolException e) {
                  LogError(e);
                  RaiseError(e);
               }

               if (messageBuffer != null && keepMessageData) {
                  messageBuffer.SetOrAppend(msgData).Append(lineComplete ? IEngineAccess.NewLineBytes : IEngineAccess.EmptyBytes);
               }

               // With a charset set, only the copy passed to listeners is re-encoded from decoded
               // text; the output and the buffer keep the raw bytes.
               if (Codec.GetCharset().Length > 0)
               {
                  msgData = StringUtil.EncodeDefault(Codec.DecodeText(msgData));
               }

               NotifyTransfer(1,bytesReceived,msgData,lineComplete);
               break;
            case 3:
               // Each line is split at its first space into a number and a size. Any exception,
               // such as a line that is not two integers, sets receiveState to 0, which is what
               // ends the wait.
               line = Codec.DecodeText(msgData);
               idx = line.IndexOf(' ');

               try {
                  int number = int.Parse(StringUtil.SubstringRange(line,0,idx));
                  int size = int.Parse(StringUtil.SubstringFrom(line,idx + 1));

                  NotifyMessageList(number,size);
               } catch (Exception) {
                  receiveState = 0;
               }
               break;
            case 4:
               // The same as state 3, but the text after the space is passed on as an id.
               line = Codec.DecodeText(msgData);
               idx = line.IndexOf(' ');

               try {
                  int number = int.Parse(StringUtil.SubstringRange(line,0,idx));
                  string id = StringUtil.SubstringFrom(line,idx + 1);

                  NotifyMessage(number,id);
               } catch (Exception) {
                  receiveState = 0;
               }
               break;
         }
      }

      public override void OnStatus(int direction)
      {
         if (component != null) {
            component.FireStartTransfer(direction);
         }
      }

      public void NotifyTransfer(int direction, long bytesTransferred, byte[] text, bool lineComplete)
      {
         if (component != null) {
            // The percentage comes from the progress record for that direction, so
            // Segments[1].TotalBytes, as reduced during the headers, sets the scale.
            component.FireTransfer(direction,bytesTransferred,Segments[direction].ComputePercent(bytesTransferred),text,lineComplete);
         }
      }

      public override void OnDataBlock(int direction, long bytesTransferred, byte[] text)
      {
         if (component != null) {
            component.FireTransfer(direction,bytesTransferred,Segments[direction].ComputePercent(bytesTransferred),text,false);
         }
      }

      public override void OnFinished(int direction)
      {
         if (component != null) {
            component.FireEndTransfer(direction);
         }
      }

      public override void FireError(int errorCode, string description)
      {
         if (component != null) {
            component.FireError(errorCode,description);
         }
      }

      /// <summary>
      /// Listing entries with sizes pass an empty id, and entries with ids pass size 0, through the
      /// same component event.
      /// </summary>
      public void NotifyMessageList(int messageNumber, int messageSize)
      {
         if (component != null) {
            component.FireMessageList(messageNumber,IEngineAccess.Empty,messageSize);
         }
      }

      public void NotifyMessage(int messageNumber, string messageId)
      {
         if (component != null) {
            component.FireMessageList(messageNumber,messageId,0);
         }
      }

      public override void OnError(int direction, string message)
      {
         if (component != null) {
            component.FirePITrail(direction,message);
         }
      }

      public void AddHeader(string headerName, string headerValue)
      {
         // A nameless line is appended only to the most recent stored header. For example, with
         // maxHeaders 2, a third named header is not stored and lastHeaderIndex becomes -1, so its
         // continuation lines are dropped as well.
         bool appendToLast = headerName.Length == 0 && lastHeaderIndex > -1 && lastHeaderIndex == headers.GetCount() - 1;

         if (appendToLast) {
            ((NameValue)(headers.PeekLast())).AppendValue(headerValue);
         } else if (headerName.Length > 0 && !(maxHeaders != -1 && headers.GetCount() >= maxHeaders)) {
            headers.Append(new NameValue(headerName,headerValue));
            lastHeaderIndex = headers.GetCount() - 1;
         } else if (headerName.Length > 0) {
            lastHeaderIndex = -1;
         }

         // The event fires for every line, whether or not it was stored.
         if (component != null) {
            component.FireHeader(headerName,headerValue);
         }
      }

      static MailEngine()
      {
         // These byte sequences and list header names are built once from the string table when
         // the type is first used.
         DataLineEnding = StringUtil.EncodePlatform(StringTable.StringLookup.Get(19362));
         DataBlockEnding = StringUtil.EncodePlatform(StringTable.StringLookup.Get(336598) + IEngineAccess.NewLine);
         PrimaryListHeader = StringTable.StringLookup.Get(336582);
         SecondaryListHeader = StringTable.StringLookup.Get(336590);
      }
   }
}
