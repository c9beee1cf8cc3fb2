/*
 * Event data for an error report, pairing a numeric ErrorCode with a Description. Both backing
 * fields are internal, so only code in this assembly can set them, and handlers see read-only
 * properties.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace nsoftware.BribeNex
{	
	public class ImapErrorEventArgs : EventArgs
	{
		internal string Charset;
		
		internal int _ErrorCode;
		public int ErrorCode {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ErrorCode; }
		}
			
		internal string _Description;
		public string Description {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Description; }
		}
			

		#region Constructors
		
		/// <summary>
		/// Explicitly sets each field to its default, so ErrorCode reads 0 and Description null
		/// until the raising code assigns them.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ImapErrorEventArgs() : base()
		{
			
					
			Charset = null;			
			_ErrorCode = 0;
			_Description = null;
			
		}
		
		#endregion

	}
}
