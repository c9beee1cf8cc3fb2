/*
 * Event data for an incoming datagram: the raw bytes plus the sender's address and port, set
 * through internal fields and exposed only through read-only getters.
 */
using System;

namespace nsoftware.BribeNex
{
	public class UdpportDataInEventArgs : EventArgs
	{
		internal string Charset;

		internal byte[] _DatagramB;
		public byte[] DatagramB 
		{ 
			get 
			{
				byte[] ret = _DatagramB;
				return ret;
		} }
		
		/// <summary>
		/// Decodes DatagramB again on every read using the internal Charset, which the constructor
		/// leaves null unless it is set later.
		/// </summary>
		public string Datagram 
		{ 
			get
			{ 
                string ret = FileTransfer.TextCodec.DecodeText(DatagramB, Charset);
				return ret;
		} }

		internal string _SourceAddress;
		public string SourceAddress 
		{ 
			get 
			{
				string ret = _SourceAddress;
				return ret;
		} }

		internal int _SourcePort;
		public int SourcePort 
		{ 
			get 
			{
				int ret = _SourcePort;
				return ret;
		} }

		public UdpportDataInEventArgs() : base()
		{
			Charset = null;


			_DatagramB = null;
			_SourceAddress = null;
			_SourcePort = 0;
		}
	}
}
