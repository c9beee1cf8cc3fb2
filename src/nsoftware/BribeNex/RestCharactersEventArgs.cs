/*
 * Event data holding raw bytes; Text decodes them with Charset again on every read.
 */
using System;

namespace nsoftware.BribeNex {
	public class RestCharactersEventArgs : EventArgs {
		internal string Charset;



		internal byte[] _TextB;
		public byte[] TextB {
		  get { return _TextB; }
		}
		public string Text {
			get { return FileTransfer.TextCodec.DecodeText(TextB, Charset); }
		}

	}
}
