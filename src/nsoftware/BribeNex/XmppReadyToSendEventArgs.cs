/*
 * Event data with nothing for handlers to read; its only field, Charset, is internal and starts
 * null.
 */
using System;
using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
	public class XmppReadyToSendEventArgs : EventArgs {
		internal String Charset;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    	public XmppReadyToSendEventArgs() { Charset = null; }
	}

}
