/*
 * Event data for one header field, holding its part index, its field name and its raw value bytes,
 * all set internally and read-only to handlers.
 */
using FileTransfer;
using System;

namespace nsoftware.BribeNex {
	
	public class MimeHeaderEventArgs : EventArgs {
		internal string Charset;

		internal int _PartIndex;
		public int PartIndex { 
			get { return _PartIndex; }
		}

		internal string _Field;
		public string Field { 
			get { return _Field; }
		}

		internal byte[] _ValueB;
		public byte[] ValueB { 
			get { return _ValueB; }
		}

		/// <summary>
		/// Decodes the raw bytes with the event's Charset on every read.
		/// </summary>
		public string Value { 
			get { return TextCodec.DecodeText(ValueB,Charset); }
		}
		
		public MimeHeaderEventArgs() : base() {
            Charset = null;
			_PartIndex = 0;
			_Field = null;
			_ValueB = null;
		}
	}
}
