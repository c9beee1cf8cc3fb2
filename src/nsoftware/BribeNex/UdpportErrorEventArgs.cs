/*
 * Event data for an error: a numeric code and a description, filled through internal fields and
 * read through getters; Charset is kept but not read here.
 */
using System;

namespace nsoftware.BribeNex
{
	public class UdpportErrorEventArgs : EventArgs
	{
		internal string Charset;

		internal int _ErrorCode;
		public int ErrorCode 
		{ 
			get 
			{
				int ret = _ErrorCode;
				return ret;
		} }

		internal string _Description;
		public string Description 
		{ 
			get 
			{
				string ret = _Description;
				return ret;
		} }

		public UdpportErrorEventArgs() : base()
		{
			Charset = null;

			_ErrorCode = 0;
			_Description = null;
		}

	}
}
