/*
 * Runs a TCP listening socket with a background accept thread, plus a one-slot holder for a
 * deferred session callback. SetListening works out a bind address, creates and configures the
 * socket, and binds it, moving through a configured port range when a bind fails. It then starts a
 * thread running OpenFile and waits until that thread sets isListening. OpenFile accepts
 * connections and hands each one to HandleClient while holding engineLock, the same lock the
 * accessors and CloseSocket take. Stopping goes through CloseSocket, which clears isListening and
 * closes the socket so a blocked Accept ends, and with wait true polls until the thread clears
 * listenerThread.
 */
using System;
using System.Net;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace FileTransfer
{	
	/// <summary>
	/// Holds at most one pending callback for its FtpControlSession: each Queue method overwrites
	/// the argument fields and sets pendingKind, and Dispatch delivers it. Queuing again before
	/// Dispatch replaces the earlier call, and pendingKind 0 means nothing is pending.
	/// </summary>
	internal sealed class DeferredCommand
	{
		private FtpControlSession owner;
		
		private  System.Object syncRoot;
		
		private  int pendingKind;
		
		private  int code;
		
		private   System.String entryName;
		
		private   System.String entryLine;
		
		private   bool entryIsDirectory;
		
		private   long entrySize;
		
		private   long blockOffset;
		
		private   byte[] blockData;
		
		private   System.String entryTime;
		
		internal DeferredCommand(FtpControlSession session, System.Object lockObject)
		{
			owner=null;
			syncRoot=null;
			pendingKind=0;
			code=0;
			entryName=IEngineAccess.Empty;
			entryLine=IEngineAccess.Empty;
			entryIsDirectory=false;
			entrySize=0;
			blockOffset=0;
			blockData=IEngineAccess.EmptyBytes;
			entryTime=IEngineAccess.Empty;
			owner = session;
			syncRoot = lockObject;
		}
		internal void  Dispatch()
		{
			// pendingKind is cleared before the callback runs, so IsIdle is true during it and a
			// call queued from inside the callback is not wiped out afterward.
			System.Int32 kind = pendingKind;
			pendingKind = 0;
			// Any other kind, including 0 when nothing was queued, calls nothing but still reaches
			// the pulse below.
			switch (kind)
			{
				case 1:
					owner.OnStatus(code);
					break;
				case 2:
					owner.OnDirListItem(entryName, entryLine, entryIsDirectory, entrySize, entryTime);
					break;
				case 3:
					owner.OnDataBlock(code, blockOffset, blockData);
					break;
				case 4:
					owner.OnFinished(code);
					break;
			}
			// Wakes every thread waiting on syncRoot once the callback has returned.
			NetworkHelpers.PulseAll(syncRoot);
		}
		
		
		internal  bool IsIdle()
		{
			return pendingKind == 0;
		}
		
		internal  void  QueueSingle(System.Int32 value)
		{
			code = value;
			pendingKind = 1;
		}
		
		internal  void  QueueRecord(System.String dirEntry, System.String fileName, System.Boolean isDir, System.Int64 fileSize, System.String fileTime)
		{
			// Arguments are stored in the order given: dirEntry becomes the first OnDirListItem
			// argument and fileName the second.
			entryName = dirEntry;
			entryLine = fileName;
			entryIsDirectory = isDir;
			entrySize = fileSize;
			entryTime = fileTime;
			pendingKind = 2;
		}
		
		internal  void  QueueChunk(System.Int32 direction, System.Int64 offset, byte[] data)
		{
			code = direction;
			blockOffset = offset;
			// The array reference is kept as is until Dispatch passes it to OnDataBlock.
			blockData = data;
			pendingKind = 3;
		}
		
		internal  void  QueueRelease(System.Int32 value)
		{
			code = value;
			pendingKind = 4;
		}
	}	

	/// <summary>
	/// Subclasses decide through CanAccept when the accept loop may take the next connection, and
	/// through HandleClient whether an accepted socket is kept; returning false makes the loop shut
	/// it down and close it.
	/// </summary>
	internal abstract class SocketListenerBase:ProxySocketClient
	{
		public System.Threading.Thread listenerThread;
		
		private System.Net.Sockets.Socket listenSocket;
		
		protected internal bool useNagle;
		protected internal int backlog;
		protected internal bool isListening;
		protected internal bool allowDefaultHost;
		protected internal bool allowFallback;
		
		private   System.String portRange;
		
		/// <summary>
		/// Last port taken from portRange, or -1 when none has been chosen; because it is only
		/// recomputed at -1, the next SetListening starts from this port.
		/// </summary>
		private   System.Int32 currentPort;
		protected internal abstract bool  CanAccept();
		
		protected internal abstract bool  HandleClient(System.Net.Sockets.Socket socket);
		internal SocketListenerBase(System.Object listener, System.Object context):base(listener, context)
		{
			this.listenerThread = null;
			listenSocket = null;
			useNagle = true;
			backlog = 0;
			this.isListening = false;
			this.allowDefaultHost = false;
			this.allowFallback = false;
			portRange = IEngineAccess.Empty;
			currentPort = - 1;
		}
		
		internal SocketListenerBase(System.Object context):this(null, context)
		{
		}
		protected internal override  System.String ProcessCommand(OptionSpec option)
		{
			// Option "259" as a flag reads useNagle as text, otherwise it sets it; option "263" as
			// a flag returns the listening socket handle, or empty when there is none.
			if (option.MatchesName("259"))
			{
				if (option.IsFlag())
				{
					return IEngineAccess.Empty + this.CloseQuietly();
				}
				this.SetNagle(option.IsTruthy());
			}
			else if (option.MatchesName("263") && option.IsFlag())
			{
				return (listenSocket == null || listenSocket.Handle == System.IntPtr.Zero) ? IEngineAccess.Empty : listenSocket.Handle.ToString();
			}
			else
			{
				return base.ProcessCommand(option);
			}
			return IEngineAccess.Empty;
		}
		public override void  SetTimeout(System.Int32 value)
		{
			bool lockWasTaken = false;
			System.Object lockObject = engineLock;
			try
			{
				System.Threading.Monitor.Enter(lockObject, ref lockWasTaken);
				
				
				// The base value set here is what SetListening binds to, since GetTimeout falls
				// back to it when not listening.
				if (this.isListening)
					throw new ProtocolException(106, "The change can not be made while socket is connected");
				
				
				base.SetTimeout(value);
			}
			finally
			{
				if (lockWasTaken)
				{
					System.Threading.Monitor.Exit(lockObject);
				}
			}
		}
		public override System.Int32 GetTimeout()
		{
			bool lockWasTaken = false;
			System.Object lockObject = engineLock;
			try
			{
				System.Threading.Monitor.Enter(lockObject, ref lockWasTaken);
				

				// While listening this returns the port the socket is actually bound to, not the
				// stored value.
				if (this.isListening)
					return NetworkHelpers.GetLocalPort(listenSocket);
				
				return base.GetTimeout();
			}
			finally
			{
				if (lockWasTaken)
				{
					System.Threading.Monitor.Exit(lockObject);
				}
			}
		}
		
		public override void  SetRemoteHost(System.String value)
		{
			bool lockWasTaken = false;
			System.Object lockObject = engineLock;
			try
			{
				System.Threading.Monitor.Enter(lockObject, ref lockWasTaken);
				
				
				if (this.isListening)
					throw new ProtocolException(107, "The change can not be made while socket is connected");
				
				
				// The host is kept here and also handed to Protocol, with null passed as an empty
				// string.
				RemoteHost = value;
				Protocol.RemoteHost(StringUtil.StringOrEmpty(value));
			}
			finally
			{
				if (lockWasTaken)
				{
					System.Threading.Monitor.Exit(lockObject);
				}
			}
		}
		
		public override System.String GetRemoteHost()
		{
			bool lockWasTaken = false;
			System.Object lockObject = engineLock;
			try
			{
				System.Threading.Monitor.Enter(lockObject, ref lockWasTaken);
				
				
				// Precedence: the bound local IP while listening, then a non-empty RemoteHost,
				// then the host name when allowDefaultHost is set, else an empty string.
				if (this.isListening)
					return NetworkHelpers.GetLocalIP(listenSocket);
				
				
				if (RemoteHost != null && RemoteHost.Length > 0)
					return RemoteHost;
				
				if (this.allowDefaultHost)
					return this.CaptureStartTicks();
				
				return "";
			}
			finally
			{
				if (lockWasTaken)
				{
					System.Threading.Monitor.Exit(lockObject);
				}
			}
		}
		
		protected internal virtual System.String CaptureStartTicks()
		{
			return NetworkHelpers.GetHostName();
		}
		
		public  void  SetBacklog(System.Int32 value)
		{
			// Zero or negative values store 0, which SetListening turns into a backlog of 50.
			backlog = (value <= 0)?0:value;
		}
		
		public  System.Int32 GetInitialPayload()
		{
			return backlog;
		}
		
		public  void  SetNagle(bool value)
		{
			useNagle = value;
		}
		
		public  bool CloseQuietly()
		{
			return useNagle;
		}
		
		public  System.String IsPumpDisabled()
		{
			return portRange;
		}
		
		public  void  SetPortRange(System.String value)
		{
			// Resetting to -1 makes the next SetListening start again at the first port of the new
			// range.
			currentPort = - 1;
			portRange = (value != null)?value:IEngineAccess.Empty;
		}
		
		public  bool WaitBriefly()
		{
			return this.isListening;
		}
		
		public virtual void  SetListening(bool listening)
		{
			// An active listener is stopped first, waiting for its thread to exit, so a restart
			// binds a fresh socket.
			if (listening)
			{
				if (this.isListening)
				{
					this.WaitRemaining();
				}
				
				
				System.Net.IPAddress bindAddress = null;
				System.String host = this.GetRemoteHost();
				System.Int32 port = this.GetTimeout();
				System.Exception creationError = null;
				
				try
				{
					// With no host, or with "localhost" in any case, the socket binds to the
					// wildcard address of the family chosen by IsSuspended.
					bindAddress = (this.IsSuspended())?System.Net.IPAddress.IPv6Any:System.Net.IPAddress.Any;
					
					
					if (host.Length > 0)
					{

						if (string.Compare(host, "localhost", true) != 0)
						{
#pragma warning disable 612,618
							System.Net.IPHostEntry hostEntry = System.Net.Dns.GetHostByName(host);
#pragma warning restore 612,618
							if (hostEntry.AddressList.Length > 0)
							{
								// The first resolved address of the wanted family wins; if none
								// matches, the last address in the list is used.
								for (System.Int32 s = 0; s < hostEntry.AddressList.Length; s++)
								{
									bindAddress = hostEntry.AddressList[s];

									
									if (hostEntry.AddressList[s].AddressFamily == ((this.IsSuspended())?System.Net.Sockets.AddressFamily.InterNetworkV6:System.Net.Sockets.AddressFamily.InterNetwork))
									{
										break;
									}
								}
							}
						}
					}
					
					
					listenSocket = new System.Net.Sockets.Socket(bindAddress.AddressFamily, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
				}
				catch (System.Exception ex)
				{
					listenSocket = null;
					creationError = ex;
				}
				
				try
				{
					if (listenSocket == null)
					{
						// The fallback to a local address is tried only when socket creation
						// failed, no host was set and allowFallback is on.
						if ((host == null || host.Length == 0) && this.allowFallback)
						{
							bindAddress = AddressResolver.GetLocalAddress();
							listenSocket = new System.Net.Sockets.Socket(bindAddress.AddressFamily, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
						}
					}
				}
				catch (System.Exception ex)
				{
					listenSocket = null;
					creationError = ex;
				}
				
				
				if (listenSocket == null)
				{
					System.String error = "Socket creation error";

					if (creationError != null)
					{
						error += "; " + ProtocolException.MessageOf(creationError);
					}
					else
					{
						error += ".";
					}
  
					// The code is the SocketException error code when there is one, otherwise 0.
					throw new ProtocolException(creationError is SocketException ? ((SocketException) creationError).ErrorCode : 0, error);
				}
				
				
				try
				{
					if (System.Type.GetType("System.Net.Sockets.SocketException", false) == null)
					{
						listenSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ExclusiveAddressUse, (this.useNagle ? 1 : 0));
					}
					// ReuseAddress is the inverse of useNagle: off when it is true, on when it is
					// false.
					listenSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, (this.useNagle ? 0 : 1));
				}
				catch (System.Exception ex)
				{
					listenSocket = null;

					throw new ProtocolException(ex is SocketException ? ((SocketException) ex).ErrorCode : 0, "Socket options; " + ProtocolException.MessageOf(ex));
				}
				
				
				// With a range such as "5000-5002" and no earlier choice, NextPort(-1) gives 5000,
				// which overrides the port from GetTimeout.
				if (portRange != null && portRange.Length > 0)
				{
					if (currentPort == - 1)
					{
						currentPort = NextPort(portRange, currentPort);
					}
					port = currentPort;
				}
				
				// Each failed bind advances the range: 5000 fails, so 5001, then 5002; after 5002
				// NextPort returns -1 and the error is thrown. Without a range the first failure
				// throws. Each retry is reported through FireError.
				while (true)
				{
					try
					{
						listenSocket.Bind(new System.Net.IPEndPoint(bindAddress, port));
						listenSocket.Listen((backlog != 0)?backlog:50);
						
						currentPort = port;
						break;
					}
					catch (System.Exception ex)
					{
						System.Int32 errorCode = ProtocolException.CodeOf(ex);
						System.String errorText = "Socket bind; " + ProtocolException.MessageOf(ex);
						
						if (portRange != null && portRange.Length != 0)
							currentPort = NextPort(portRange, currentPort);
						if (!(portRange != null && portRange.Length != 0 && currentPort != - 1))
						{
							listenSocket = null;
							throw new ProtocolException(errorCode, errorText);
						}
						
						port = currentPort;
						FireError(errorCode, errorText);
					}
				}
				
				
				try
				{
					// The new thread sets isListening itself, so this loop waits until the accept
					// loop is running; a ProtocolException here stops the listener before
					// rethrowing.
					this.listenerThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.OpenFile));
					this.listenerThread.Start();
				
					while (!this.isListening)
					{
						((TraceRecorder) this).WaitRemaining();
					}
				}
				catch (ProtocolException ex)
				{
					this.WaitRemaining();
					throw ex;
				}
			}
			else if (this.isListening)
			{
				this.WaitRemaining();
			}
		}
		
		/// <summary>
		/// Returns the next port after current across ";"-separated parts, each "low-high" or a
		/// single port, or -1 when none is left. For "7000;8000-8002" with current 7000, the "7000"
		/// part is skipped because it equals current, and the second part gives 8000, its lower
		/// bound.
		/// </summary>
		private static System.Int32 NextPort(System.String ranges, System.Int32 current)
		{
			System.String[] parts = StringUtil.SplitTextTrim(ranges, ";", true);
			
			for (System.Int32 s = 0; s < parts.Length; s++)
			{
				if (parts[s].Length == 0)
				{
					continue;
				}
				
				
				System.String[] bounds = StringUtil.SplitTextTrim(parts[s], "-", true);
				
				
				System.Int32 lower = 0, upper = 0;
				
				// A part whose numbers fail to parse is skipped by the empty catch, and the search
				// moves on to the next part.
				try
				{
					if (bounds.Length > 0)
					{
						lower = System.Int32.Parse(bounds[0]);
						
						if (lower > current)
						{
							return lower;
						}
					}
					
					if (bounds.Length > 1)
					{
						upper = System.Int32.Parse(bounds[1]);
						
						if (current < upper)
						{
							return current + 1;
						}
					}
					else if (lower == current)
					{
						continue;
					}
				}
				catch (System.Exception)
				{
				}
			}
			
			return - 1;
		}
		
		protected internal  void  WaitRemaining()
		{
			this.CloseSocket(true);
		}
		
		protected internal virtual void  CloseSocket(bool wait)
		{
			bool lockWasTaken = false;
			System.Object lockObject = engineLock;
			try
			{
				System.Threading.Monitor.Enter(lockObject, ref lockWasTaken);


				// Returning early makes a second stop harmless and means only one caller performs
				// the close.
				if (!this.isListening)
					return;
				

				this.isListening = false;


				if (listenSocket != null)
				{
					try
					{
						// Closing the socket is what ends an Accept call blocked in the listener
						// thread; errors from the shutdown and the close are ignored.
						listenSocket.Shutdown(System.Net.Sockets.SocketShutdown.Receive);
					}
					catch (System.Exception)
					{
					}
					try
					{
						listenSocket.Close();
					}
					catch (System.IO.IOException)
					{
					}
				}
				
				
				// Wakes the listener thread if it is waiting for CanAccept, so it sees that
				// isListening is false.
				NetworkHelpers.PulseAll(engineLock);


				// With wait true this waits until the listener thread clears listenerThread on exit.
				if (wait)
				{
					while (this.listenerThread != null)
					{
						((TraceRecorder) this).WaitRemaining();
					}
				}
			}
			finally
			{
				if (lockWasTaken)
				{
					System.Threading.Monitor.Exit(lockObject);
				}
			}
		}
		
		/// <summary>Reports a failure of the accept loop; the data channel hands it to its session.</summary>
		public virtual void OnError(System.Exception error)
		{
			this.SetLastError(error);
		}

		/// <summary>
		/// Body of the listener thread. It sets isListening, which SetListening waits for, then
		/// loops: wait under engineLock until CanAccept, accept outside the lock, then hand the
		/// socket to HandleClient under the lock.
		/// </summary>
		protected internal virtual void  OpenFile()
		{
			this.isListening = true;
			
			
			while (this.isListening)
			{
				lock (engineLock)
				{
					// Waits on engineLock until CanAccept allows a connection or a stop clears
					// isListening; pulses on engineLock end the wait.
					while (!this.CanAccept() && this.isListening)
					{
						NetworkHelpers.WaitMonitor(engineLock, 0);
					}
					
					
					if (!this.isListening)
					{
						break;
					}
				}
				
				
				// SocketException and IOException from this block, as when CloseSocket closes the
				// socket, are ignored and the loop checks isListening again; other exceptions are
				// reported through FireError.
				try
				{
					System.String error;
					System.Net.Sockets.Socket t;
					
					// Accept runs outside engineLock so that CloseSocket can take the lock and
					// close the socket meanwhile.
					t = listenSocket.Accept();
					
					lock (engineLock)
					{
						try
						{
							if (!this.HandleClient(t))
							{
								try
								{
									t.Shutdown(System.Net.Sockets.SocketShutdown.Both);
								}
								catch (System.Exception)
								{
								}
								
								try
								{
									t.Close();
								}
								catch (System.Exception)
								{
								}
							}
						}
						catch (System.Exception ex)
						{
							// If HandleClient throws, the accepted socket is closed, then the
							// error goes both to FireError and to OnError.
							try
							{
								t.Shutdown(System.Net.Sockets.SocketShutdown.Both);
							}
							catch (System.Exception)
							{
							}
							
							try
							{
								t.Close();
							}
							catch (System.Exception)
							{
							}
							
							error = "Socket accept error; " + ProtocolException.MessageOf(ex);
							FireError(0, error);
							this.OnError(ex);
						}
					}
				}
				catch (System.Net.Sockets.SocketException)
				{
				}
				catch (System.IO.IOException)
				{
				}
				catch (System.Exception ex)
				{
					FireError(0, ProtocolException.MessageOf(ex));
				}
			}
			
			
			// Clearing listenSocket and pulsing under the lock, then clearing listenerThread, is
			// what ends the wait loop in CloseSocket when wait is true.
			lock (engineLock)
			{
				listenSocket = null;
				NetworkHelpers.PulseAll(engineLock);
			}
			
			this.listenerThread = null;
		}
	}
}
