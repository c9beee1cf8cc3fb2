/*
 * Runs one text query over the inherited ProtocolChannel connection and collects the reply. When
 * no active host is set, Connect first queries the default host and scans its lines for a referral
 * marker to learn the active host. It then sends the query to that host and appends each reply
 * line to the response buffer. The state field, guarded by engineLock, is 1 during a query and 0
 * otherwise, and host setters and new queries are refused while it is not 0. Connection events are
 * forwarded to the owner when it is an IComponentEngine.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using Microsoft.VisualBasic;

namespace FileTransfer
{
	internal sealed class WhoisSession:ProtocolChannel
	{
		private int 
			state;
		private String 
			activeHost = "", 
			defaultHost = StringTable.StringLookup.GetString(359066);
		private TextBuffer 
			response = new TextBuffer();
		private IComponentEngine 
			listener = null;

		public WhoisSession(Object owner, Object context):base(owner, context)
		{
			if(owner is IComponentEngine)
				listener = (IComponentEngine) (owner);
			try
			{
				// Passes 43 to Pause, which stores it with SetProxyPort. A ProtocolException from
				// these setup calls is ignored.
				Pause(43);
				SetConnecting(true);
			}
			catch(ProtocolException e)
			{ }
		}

		public bool IsIdle7()
		{
			return state == 0;
		}

		public void Connect(String query)
		{
			// A null query returns without any effect, while an empty one is reported through
			// ReportFailure.
			if(query == null)
				return;
			if(query.Length == 0)
				ReportFailure();
			else
			{
				lock(engineLock){
					if(state != 0)
						throw new ProtocolException(531, StringTable.StringLookup.GetString(309594));
					GetActive();
					state = 1;
					Domain = query;
				}
				try
				{
					//-- Without a server, ask the default server for a referral first.
					if(activeHost.Length == 0)
					{
						SetProxyHost(defaultHost);
						lock(engineLock){
							StartProtocol(true, true);
						}
						SendData(StringUtil.EncodeDefault(StringTable.StringLookup.GetString(359106) + query + IEngineAccess.CrLf));

						//-- Read lines until the referral has been found
						while(activeHost.Length == 0)
						{
							ProcessPending();
							int 
								referralStart = CurrentLine.ToLower().IndexOf(StringTable.StringLookup.GetString(359124)), 
								referralEnd = 0;
							if(referralStart != -1)
							{
								try
								{
									// Index errors in these scans are swallowed, so running off
									// the end of the line ends the scan there. Example: with the
									// marker followed by spaces and then a host name that ends the
									// line, referralStart lands on the name and referralEnd on the
									// line length. An empty result keeps the loop reading.
									for(referralStart += StringTable.StringLookup.GetString(359124).Length; CurrentLine[referralStart] == ' ' || CurrentLine[referralStart] == '\t'; referralStart++)
									{ }
								}
								catch(Exception)
								{ }
								try
								{
									for(referralEnd = referralStart; CurrentLine[referralEnd] != ' ' && CurrentLine[referralEnd] != '\t'; referralEnd++)
									{ }
								}
								catch(Exception)
								{ }
								activeHost = StringUtil.SubstringRange(CurrentLine, referralStart, referralEnd);
							}
						}
						lock(engineLock){
							StartProtocol(false, true);
						}
					}

					response.Truncate(0);

					//-- Connect to the proper host.
					SetProxyHost(activeHost);

					GetOutputPath();

					SendData(StringUtil.EncodeDefault(query + IEngineAccess.CrLf));
					try
					{
						while(ResetState())
						{
							ProcessPending();
							response.Append(CurrentLine).Append(IEngineAccess.CrLf);
						}
					}
					catch(ProtocolException e)
					{
						// Error code 32000 ends reading normally, and other errors propagate.
						if(e.GetErrorCode() != 32000)
							throw e;
					}
				}
				finally
				{
					lock(engineLock){
						try
						{
							StartProtocol(false, true);
						}
						catch(ProtocolException e)
						{ }
						// State returns to 0 even after a failure, so the next Connect is
						// accepted.
						state = 0;
						((ProxySocketClient)this).AttachCurrentThread();
					}
					// activeHost is kept after a query, so later queries skip the referral step.
					// When it is still empty here, this throw replaces any exception already
					// leaving the try.
					if(activeHost.Length == 0)
					{
						String 
							message = StringTable.StringLookup.GetString(359154);
						throw new ProtocolException(125, message);
					}
				} // finally
			}
		}

		public String ReadResponse()
		{
			return response.ToText();
		}

		public String GetActiveHost()
		{
			return activeHost;
		}

		public void SetActiveHost(String host)
		{
			lock(engineLock){
				if(state != 0)
					throw new ProtocolException(531, StringTable.StringLookup.GetString(309594));
				this.activeHost = (host == null) ? IEngineAccess.Empty : host;
			}
		}

		public String GetDefaultHost()
		{
			return defaultHost;
		}

		public void SetDefaultHost(String host)
		{
			lock(engineLock){
				if(state != 0)
					throw new ProtocolException(531, StringTable.StringLookup.GetString(309594));
				this.defaultHost = (host == null) ? IEngineAccess.Empty : host;
			}
		}

		public int QueryStatus()
		{
			return GetProxyPort();
		}

		public void Pause(int value)
		{
			SetProxyPort(value);
		}

		public override void NotifyConnected(int code, String description)
		{
			if(listener != null)
				listener.FireConnected(code, description);
		}

		public override void NotifyConnectionStatus(String connectionEvent, int code, String description, String detail)
		{
			if(listener != null)
				listener.FireConnectionStatus(connectionEvent, code, description);
		}

		public override void NotifyDisconnected(int code, String description)
		{
			if(listener != null)
				listener.FireDisconnected(code, description);
		}

		public override void FireError(int code, String description)
		{
			if(listener != null)
				listener.FireError(code, description);
		}
	}
}
