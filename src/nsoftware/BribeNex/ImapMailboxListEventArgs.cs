/*
 * Event data for one entry of a mailbox listing: the Mailbox name, the hierarchy Separator and its
 * Flags. The internal backing fields are assigned by code in the assembly, and handlers read them
 * through getters with no setters.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace nsoftware.BribeNex
{	
	public class ImapMailboxListEventArgs : EventArgs
	{
		internal string Charset;
		
		internal string _Mailbox;
		public string Mailbox {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Mailbox; }
		}
			
		/// <summary>
		/// Separator is a string rather than a char, so it can also be null or longer than one
		/// character.
		/// </summary>
		internal string _Separator;
		public string Separator {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Separator; }
		}
			
		/// <summary>
		/// Flags arrive as one unparsed string; splitting them into individual flags is left to the
		/// handler.
		/// </summary>
		internal string _Flags;
		public string Flags {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Flags; }
		}
			

		#region Constructors
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ImapMailboxListEventArgs() : base()
		{
			
					
			Charset = null;			
			_Mailbox = null;
			_Separator = null;
			_Flags = null;
			
		}
		
		#endregion

	}
}
