/*
 * Progress data for a transfer: Direction, BytesTransferred, PercentDone and a Text chunk. The
 * internal fields are filled by code in the assembly for each notification, and handlers read them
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
	public class ImapTransferEventArgs : EventArgs
	{
		internal string Charset;
		
		internal int _Direction;
		public int Direction {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Direction; }
		}
			
		/// <summary>
		/// BytesTransferred is a long, so counts past about two billion bytes still fit.
		/// </summary>
		internal long _BytesTransferred;
		public long BytesTransferred {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _BytesTransferred; }
		}
			
		/// <summary>
		/// PercentDone is a plain int with no clamping here, so nothing in this class limits it to
		/// 0 to 100.
		/// </summary>
		internal int _PercentDone;
		public int PercentDone {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _PercentDone; }
		}
			
		/// <summary>
		/// Text holds whatever string the raising code assigns and stays null otherwise.
		/// </summary>
		internal string _Text;
		public string Text {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Text; }
		}
			

		#region Constructors
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ImapTransferEventArgs() : base()
		{
			
					
			Charset = null;			
			_Direction = 0;
			_BytesTransferred = 0;
			_PercentDone = 0;
			_Text = null;
			
		}
		
		#endregion

	}
}
