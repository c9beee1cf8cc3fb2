/*
 * Read-only data for a closed connection: its id plus a status code and description, all set
 * through internal fields.
 */
using System;
using System.ComponentModel;

namespace nsoftware.BribeNex
{
	public class IpdaemonDisconnectedEventArgs : EventArgs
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
