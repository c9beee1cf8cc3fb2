/*
 * Event data for the end of a transfer, exposing only a Direction code. The internal field is set
 * inside the assembly before raising, and handlers read it through a read-only getter.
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
	public class ImapEndTransferEventArgs : EventArgs
	{
		internal string Charset;
		
		/// <summary>
		/// Direction is a plain int with no range check here; 0 is only its initial value.
		/// </summary>
		internal int _Direction;
		public int Direction {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Direction; }
		}
			

		#region Constructors
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ImapEndTransferEventArgs() : base()
		{
			
					
			Charset = null;			
			_Direction = 0;
			
		}
		
		#endregion

	}
}
