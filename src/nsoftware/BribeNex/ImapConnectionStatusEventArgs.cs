/*
 * Read-only event data for a connection-status notification: an event name, a numeric status code
 * and a description. The backing fields are internal, so code in this assembly fills them before
 * the event is raised, while handlers can only read them through the getters.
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
	public class ImapConnectionStatusEventArgs : EventArgs
	{
		/// <summary>
		/// Charset has no public property, so it stays invisible to handlers and is only readable
		/// inside the assembly.
		/// </summary>
		internal string Charset;
		
		internal string _ConnectionEvent;
		public string ConnectionEvent {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ConnectionEvent; }
		}
			
		internal int _StatusCode;
		public int StatusCode {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _StatusCode; }
		}
			
		internal string _Description;
		public string Description {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Description; }
		}
			

		#region Constructors
		
		/// <summary>
		/// Each field starts as null or 0 until the raising code assigns it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ImapConnectionStatusEventArgs() : base()
		{
			
					
			Charset = null;			
			_ConnectionEvent = null;
			_StatusCode = 0;
			_Description = null;
			
		}
		
		#endregion

	}
}
