/*
 * Event data for one trail entry, pairing a numeric Direction with the Message text. Both fields
 * are internal and set by code in the assembly, and handlers see them through read-only getters.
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
	public class ImapPITrailEventArgs : EventArgs
	{
		internal string Charset;
		
		/// <summary>
		/// Direction is an unchecked int; 0 is only its initial value.
		/// </summary>
		internal int _Direction;
		public int Direction {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Direction; }
		}
			
		/// <summary>
		/// Message is passed through as one string, unchanged by this class.
		/// </summary>
		internal string _Message;
		public string Message {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Message; }
		}
			

		#region Constructors
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ImapPITrailEventArgs() : base()
		{
			
					
			Charset = null;			
			_Direction = 0;
			_Message = null;
			
		}
		
		#endregion

	}
}
