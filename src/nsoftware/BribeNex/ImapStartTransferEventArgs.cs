/*
 * Event data for the start of a transfer, carrying only a Direction code. The internal field is
 * filled before the event is raised and is read-only for handlers.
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
	public class ImapStartTransferEventArgs : EventArgs
	{
		internal string Charset;
		
		/// <summary>
		/// No range is enforced on Direction; it holds whatever int the raising code assigns, 0 by
		/// default.
		/// </summary>
		internal int _Direction;
		public int Direction {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Direction; }
		}
			

		#region Constructors
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ImapStartTransferEventArgs() : base()
		{
			
					
			Charset = null;			
			_Direction = 0;
			
		}
		
		#endregion

	}
}
