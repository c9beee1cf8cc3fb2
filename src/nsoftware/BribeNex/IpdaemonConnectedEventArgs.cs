/*
 * Read-only data for a connection-established event: connection id, status code and description,
 * filled in through internal fields by the raising code.
 */
using System;

namespace nsoftware.BribeNex
{
	public class IpdaemonConnectedEventArgs : EventArgs
	{
		internal string Charset;
		
		internal string _ConnectionId;
		public string ConnectionId { get { return _ConnectionId; } }
		internal int _StatusCode;
		public int StatusCode { get { return _StatusCode; } }
		internal string _Description;
		public string Description { get { return _Description; } }
	}
}
