/*
 * Incoming connection request data with remote address and port; Accept is the only settable
 * member, letting a handler answer the request.
 */
using System;

namespace nsoftware.BribeNex
{
	public class IpdaemonConnectionRequestEventArgs : EventArgs
	{
		internal string Charset;
		
		internal string _Address;
		public string Address { get { return _Address; } }
		internal int _Port;
		public int Port { get { return _Port; } }
		internal bool _Accept;
		public bool Accept { get { return _Accept; } set { _Accept = value; } }
	}
}
