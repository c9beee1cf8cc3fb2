/*
 * Read-only error report tied to a connection id, with a numeric error code and a text
 * description, all set through internal fields.
 */
using System;
using System.ComponentModel;

namespace nsoftware.BribeNex
{
	public class IpdaemonErrorEventArgs : EventArgs
	{
		internal string Charset;
		
		internal string _ConnectionId;
		public string ConnectionId { get { return _ConnectionId; } }
		internal int _ErrorCode;
		public int ErrorCode { get { return _ErrorCode; } }
		internal string _Description;
		public string Description { get { return _Description; } }
	}
}
