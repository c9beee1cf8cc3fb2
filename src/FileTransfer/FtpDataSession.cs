using System;
using System.Net.Sockets;


namespace FileTransfer
{
	// Data connection helper that moves file contents and listings for the owning session.
	internal sealed class FtpDataSession : SocketListenerBase
	{
		// Session state.
		private FtpControlSession		ownObject		= null;		// Owning session that receives the events.
		private long			transferPos		= 0;		// Already transferred data size in bytes.
		private int				state			= 0;		// Transfer stage: 0 = none, 1 to 5 = active stages.
		private StreamWrapper	readStream		= null;		// Stream read when data is sent.
		private StreamWrapper	writeStream		= null;		// Stream written when data is received.
		private bool			closeInnerConn	= false;	// Wait for pending data before the connection is handled.
		private ResponseBuffer	filter			= null;		// Compression filter for the transferred data.
		private string			leftOverLine	= null;		// Partially received data of the current line.
		private bool			lengthUnknown	= false;	// Whether the total length of the data is unknown.
		private int				idleSeconds		= 1;		// Seconds to keep waiting for more data when the length is unknown.


		public FtpDataSession(FtpControlSession owner, object listener) : base(listener)
		{
			this.ownObject	= owner;
			SetConnecting(true);
			SetBufferSize(65536);
		}

		public void CaptureStartTicks()
		{
			SetRemoteHost(ownObject.GetRemoteHost());
			SetAutoReceive(false);
			// Makes NotifyConnected wait until GetInitialPayload is called.
			this.closeInnerConn = true;
			this.StartProtocol(true, false);
		}
		
		public override void SetListening(bool listening)
		{
			SetRemoteHost(ownObject.GetRemoteHost());
			SetAutoReceive(false);
			if(listening) this.closeInnerConn = true;
			base.SetListening(listening);
		}
		
		public void GetInitialPayload() // Stops waiting for pending data.
		{
			this.closeInnerConn	= false;
		}
		
		public override void SetAttempts(int attempts)
		{
			base.SetAttempts(attempts);
		}
		
		public void SetSource(StreamWrapper stream) // Sets the stream which is read when data is sent.
		{
			this.readStream	= stream;
		}
		
		public void SetSink(StreamWrapper stream) // Sets the stream which is written when data is received.
		{
			this.writeStream = stream;
		}
		
		public void SetBytesTransferred(long count) // Sets the number of bytes transferred so far.
		{
			this.transferPos = count;
		}
		
		public override void OnError(System.Exception error) // Reports socket exception.
		{
			if(error != null) ownObject.OnError(error);
		}
		
		public int CloseQuietly() // Gets the transfer stage.
		{
			return this.state;
		}

		public void SetStage(int e) // Sets the transfer stage.
		{
			state = e;
			// Stages 1 to 3 switch off the connecting flag before setting the payload; stages 4
			// and 5 set the payload first and then turn the flag on.
			switch(e)
			{
			 case 1:
			 case 2:
			 case 3:
				this.SetConnecting(false);
				this.SetInitialPayload(IEngineAccess.EmptyBytes);
				break;
			 case 4:
			 case 5:
				this.SetInitialPayload(IEngineAccess.CrLfBytes);
				this.SetConnecting(true);
				break;
			}
		}
		
		public void ConfigureFilter(bool enable, int level) // Turns the compression filter on or off.
		{
			if(enable)
			{
				this.filter	= new ResponseBuffer();
				// Maps a level on a 0 to 9 scale onto 0 to 6, truncating: level 9 gives 6, level 5
				// gives 3.
				filter.SetCompressionLevel((int)(level / 9d * 6d));
				this.SetConnecting(false);
				this.SetInitialPayload(IEngineAccess.EmptyBytes);
				// A partial line from before the filter was enabled is dropped.
				this.leftOverLine	= null;
			}
			else
			{
				if(filter != null) filter.Reset();
				this.filter	= null;
			}
		}
		
		public bool IsPumpDisabled()
		{
			return this.lengthUnknown;
		}

		public void SetLengthUnknown(bool unknown)
		{
			this.lengthUnknown = unknown;
		}
		
		public int WaitBriefly()
		{
			return this.idleSeconds;
		}
		
		public void SetLevel(int seconds)
		{
			this.idleSeconds = seconds;
		}
	
		// Received text handling.
		private void ProcessDataPortion(byte[] byte_buffer, bool is_for_log_only)
		{
			string received_data	= StringUtil.DecodeDefault(byte_buffer);
			
			// With a filter, pass the received text on line by line.
			if(this.filter	!= null)
			{
				string[]	full_lines	= StringUtil.SplitTextPlain(received_data, IEngineAccess.CrLf);
				
				for(int U = 0; U < full_lines.Length; U++)
				{
					// The last piece is kept as a partial line only when the text does not end
					// with the separator; it is joined with the next portion.
					if((U == full_lines.Length-1) && !received_data.EndsWith(IEngineAccess.CrLf))
					{
						if(U == 0 && leftOverLine != null) leftOverLine	= leftOverLine + full_lines[U];
						else leftOverLine	= full_lines[U];
					}
					else
					{
						// A partial line kept from the previous portion is put in front of the
						// first complete line.
						if(U == 0 && leftOverLine != null)
						{
							full_lines[U]	= leftOverLine + full_lines[U];
							leftOverLine	= null;
						}
						ownObject.ParseListingLine(full_lines[U], is_for_log_only);
					}
				}
			}
			else ownObject.ParseListingLine(received_data, is_for_log_only);
		}
		
		// Checks whether a connection can be accepted.
		protected internal override bool CanAccept()
		{
			return !ResetState();
		}
		
		// Takes over the accepted socket.
		protected internal override bool HandleClient(Socket socket)
		{
			this.SetProxyHost(NetworkHelpers.GetRemoteIP(socket));
			this.SetProxyPort(NetworkHelpers.GetRemotePort(socket));
			// Closes the listening socket before taking over the accepted one.
			this.CloseSocket(false);
			this.SetSocket(socket);
			this.StartProtocol(true, false);
			
			return true;
		}
		
		// Connection event handler; sends the source data when uploading.
		public override void NotifyConnected(int code, string message)
		{
			// Wait until the pending data has been handed over.
			while(closeInnerConn && ResetState())
				((TraceRecorder)this).WaitRemaining();
			
			if(!ResetState())
			{
				// A failed connect clears the stage so later data is not handled as part of a
				// transfer.
				if(code != 0) state = 0;
			}
			else if(ownObject != null)
			{
				if(state == 2)
				{
					try
					{
						ownObject.OnStatus(0);
						
						// A zero protocol length falls back to 64 KiB, the same size the
						// constructor sets for the socket buffer.
						int	transfer_buffer_size;
						if(GetProtocolLength() == 0) transfer_buffer_size	= 65536;
						else transfer_buffer_size	= GetProtocolLength();
						byte[]	transfer_buffer	= new byte[transfer_buffer_size];
						int NewReadBytesNum	= 0;
						DateValue	deadline	= new DateValue().ShiftSeconds(idleSeconds);
						bool	waitMore	= false;
						do
						{
							while((NewReadBytesNum = readStream.ReadBlock(transfer_buffer, 0, transfer_buffer.Length)) > 0)
							{
								if(!ResetState()) break;
								
								if(filter	!= null)
								{
									// The filter returns a new array, so its own length is sent
									// rather than the read count; the next read keeps using the
									// original buffer.
									byte[]	filtered_buffer	= filter.Compress(transfer_buffer, 0, NewReadBytesNum);
									WriteBlock(filtered_buffer, 0, filtered_buffer.Length, 3);
								}
								else WriteBlock(transfer_buffer, 0, NewReadBytesNum, 3);

								// The position counts bytes read from the source before filtering,
								// not bytes sent.
								transferPos = transferPos + NewReadBytesNum;
								
								// With an unknown total length, -1 is reported in place of the
								// position.
								ownObject.OnDataBlock(0, lengthUnknown ? -1L : transferPos, IEngineAccess.EmptyBytes);
								// Each sent block restarts the idle deadline, so waiting ends only
								// after idleSeconds with no new data.
								deadline	= new DateValue().ShiftSeconds(idleSeconds);
							}
							
							// With an unknown length keep waiting for more data until the idle time runs out.
							waitMore	= lengthUnknown && NewReadBytesNum <= 0 && deadline.CompareDates(DateValue.Create()) > 0;
							if(waitMore)
							{
								((TraceRecorder)ownObject).WaitRemaining();
							}
						}
						while(waitMore);
					}
					catch(System.IO.IOException ee)
					{
						string	str	= StringTable.StringLookup.GetString(319840) + ProtocolException.MessageOf(ee);
						ownObject.OnError(new ProtocolException(303, str));
					}
					catch(System.Exception ee)
					{
						ownObject.OnError(ee);
					}
					finally
					{
						// Runs even after an error, so the session is always told the upload ended
						// and the protocol is stopped.
						ownObject.OnFinished(0);
						StartProtocol(false, false);
					}
				}
				else
				{
					ownObject.OnStatus(1);
					SetAutoReceive(true);
				}
			}
		}
		
		public override void NotifyDisconnected(int errcode, string str) // Gets called when the data connection is closed.
		{
			// Stage 2 already reports its end in NotifyConnected, so it is not reported again
			// here.
			if(state != 2)
			{
				ownObject.OnFinished(1);
			}
			if(filter != null)
			{
				filter.Reset();
				this.filter	= null;
			}
			// Resetting to 0 makes later incoming data match no stage and be ignored.
			this.state			= 0;
		}
		
		public override void NotifyDataIn(byte[] byte_buffer, bool is_for_log_only) // Received data handler.
		{
			// Incoming data is passed through the filter before counting, so the position counts
			// filtered bytes.
			if(filter != null) byte_buffer	= filter.Decompress(byte_buffer, 0, byte_buffer.Length);
			
			transferPos			= transferPos + byte_buffer.Length;
			
			// Stage 1 hands raw blocks to the session, stage 2 ignores incoming data, stage 3
			// writes to the sink, and stages 4 and 5 parse text lines, with 5 for logging only.
			switch(state)
			{
			 case 1:
				ownObject.OnDataBlock(1, transferPos, byte_buffer);
				break;
			 case 2:
				break;
			 case 3:
				try
				{
					writeStream.WriteBlock(byte_buffer, 0, byte_buffer.Length);
					ownObject.OnDataBlock(1, transferPos, IEngineAccess.EmptyBytes);
				}
				catch(System.IO.IOException ee)
				{
					string	newError	= StringTable.StringLookup.GetString(319896) + ProtocolException.MessageOf(ee);
					// The I/O failure is rethrown as a protocol error with code 304 for the caller
					// to handle.
					throw new ProtocolException(304, newError);
				}
				break;
			 case 4:
				ProcessDataPortion(byte_buffer, false);
				break;
			 case 5:
				ProcessDataPortion(byte_buffer, true);
				break;
			}
		}
		
		// Passes a socket error to the owning session.
		public override void FireError(int errcode, string str)
		{
			ownObject.FireError(errcode, StringTable.StringLookup.GetString(319952) + str);
		}
		
		public override void RefreshTimer(int value)
		{
			ownObject.RefreshTimer(value);
			base.RefreshTimer(value);
		}
	}
}
