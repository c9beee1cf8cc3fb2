/*
 * Data received on one connection, kept as raw bytes in TextB together with an EOL flag.
 */
using System;
using FileTransfer;

namespace nsoftware.BribeNex
{
	public class IpdaemonDataInEventArgs : EventArgs
	{
		internal string Charset;
		
		internal string _ConnectionId;
		public string ConnectionId { get { return _ConnectionId; } }
		internal byte[] _TextB;
		public byte[] TextB { get { return _TextB; } }
		/// <summary>
		/// Decodes with the stored Charset on every read rather than caching the string.
		/// </summary>
		public string Text { get { return TextCodec.DecodeText(TextB, Charset); } }
		internal bool _EOL;
		public bool EOL { get { return _EOL; } }
	}
}
