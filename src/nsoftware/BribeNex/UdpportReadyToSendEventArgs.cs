/*
 * Event data with no public members; it holds only an internal Charset, initialised to null.
 */
using System;

namespace nsoftware.BribeNex
{
	public class UdpportReadyToSendEventArgs : EventArgs
	{
		internal string Charset;
		public UdpportReadyToSendEventArgs() : base()
		{
			Charset = null;
		}
	}
}
