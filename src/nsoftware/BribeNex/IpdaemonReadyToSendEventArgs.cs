/*
 * Carries only the id of the connection the event refers to.
 */
using System;

namespace nsoftware.BribeNex
{
	public class IpdaemonReadyToSendEventArgs : EventArgs
	{
		internal string Charset;
		
		internal string _ConnectionId;
		public string ConnectionId { get { return _ConnectionId; } }
	}
}
