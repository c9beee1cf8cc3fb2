/*
 * Event data for one access-control entry: the Mailbox it applies to, the User it names and that
 * user's Rights. The fields are internal and set before raising, and handlers get read-only
 * properties.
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
	public class ImapMailboxACLEventArgs : EventArgs
	{
		internal string Charset;
		
		internal string _Mailbox;
		public string Mailbox {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Mailbox; }
		}
			
		internal string _User;
		public string User {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _User; }
		}
			
		/// <summary>
		/// Rights is held as a single string, so any per-right parsing is up to the handler.
		/// </summary>
		internal string _Rights;
		public string Rights {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Rights; }
		}
			

		#region Constructors
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ImapMailboxACLEventArgs() : base()
		{
			
					
			Charset = null;			
			_Mailbox = null;
			_User = null;
			_Rights = null;
			
		}
		
		#endregion

	}
}
