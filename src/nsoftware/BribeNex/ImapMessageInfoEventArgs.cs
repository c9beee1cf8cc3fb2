/*
 * Event data summarising one message: its id, subject, date, sender, flags and size. All values
 * sit in internal fields that code in this assembly fills before raising the event, and handlers
 * read them through read-only getters.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace nsoftware.BribeNex
{	
	public class ImapMessageInfoEventArgs : EventArgs
	{
		internal string Charset;
		
		internal string _MessageId;
		public string MessageId {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _MessageId; }
		}
			
		internal string _Subject;
		public string Subject {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Subject; }
		}
			
		/// <summary>
		/// The date is kept as text and never parsed into a DateTime here, so handlers must parse
		/// it themselves.
		/// </summary>
		internal string _MessageDate;
		public string MessageDate {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _MessageDate; }
		}
			
		internal string _From;
		public string From {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _From; }
		}
			
		/// <summary>
		/// Flags are one string, not a list or enum.
		/// </summary>
		internal string _Flags;
		public string Flags {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Flags; }
		}
			
		/// <summary>
		/// Size is a long, so values past the Int32 range fit; it stays 0 until assigned.
		/// </summary>
		internal long _Size;
		public long Size {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Size; }
		}
			

		#region Constructors
		
		/// <summary>
		/// The constructor sets every string field to null and Size to 0, so any value a handler
		/// sees comes from the raising code.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ImapMessageInfoEventArgs() : base()
		{
			
					
			Charset = null;			
			_MessageId = null;
			_Subject = null;
			_MessageDate = null;
			_From = null;
			_Flags = null;
			_Size = 0;
			
		}
		
		#endregion

	}
}
