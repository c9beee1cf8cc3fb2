/*
 * Event data for one header, delivered as a Field name and its Value. Both are plain strings kept
 * in internal fields, filled by code in the assembly and exposed to handlers through read-only
 * getters.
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
	public class ImapHeaderEventArgs : EventArgs
	{
		internal string Charset;
		
		/// <summary>
		/// Field and Value are stored exactly as assigned; nothing here trims, splits or decodes
		/// them.
		/// </summary>
		internal string _Field;
		public string Field {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Field; }
		}
			
		internal string _Value;
		public string Value {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Value; }
		}
			

		#region Constructors
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ImapHeaderEventArgs() : base()
		{
			
					
			Charset = null;			
			_Field = null;
			_Value = null;
			
		}
		
		#endregion

	}
}
