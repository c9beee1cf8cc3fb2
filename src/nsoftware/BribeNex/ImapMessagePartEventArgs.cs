/*
 * Event data describing one part of a message: its id, size, content type, file name, encoding,
 * parameters, multipart mode, content id and disposition. Each value is held in an internal field
 * that code in the assembly sets before raising. Handlers only get read-only properties, so they
 * cannot change what later handlers of the same event see through these getters.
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
	public class ImapMessagePartEventArgs : EventArgs
	{
		internal string Charset;
		
		internal string _PartId;
		public string PartId {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _PartId; }
		}
			
		/// <summary>
		/// Size is a long, so part sizes beyond the Int32 range fit; 0 is the initial value, not a
		/// measured size.
		/// </summary>
		internal long _Size;
		public long Size {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Size; }
		}
			
		internal string _ContentType;
		public string ContentType {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ContentType; }
		}
			
		/// <summary>
		/// Filename is held as given and may stay null.
		/// </summary>
		internal string _Filename;
		public string Filename {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Filename; }
		}
			
		internal string _ContentEncoding;
		public string ContentEncoding {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ContentEncoding; }
		}
			
		/// <summary>
		/// Parameters is a single unparsed string; splitting it into name and value pairs is left
		/// to the handler.
		/// </summary>
		internal string _Parameters;
		public string Parameters {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Parameters; }
		}
			
		/// <summary>
		/// MultipartMode is text rather than an enum, so any value the raising code assigns passes
		/// through unchecked.
		/// </summary>
		internal string _MultipartMode;
		public string MultipartMode {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _MultipartMode; }
		}
			
		internal string _ContentId;
		public string ContentId {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ContentId; }
		}
			
		internal string _ContentDisposition;
		public string ContentDisposition {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ContentDisposition; }
		}
			

		#region Constructors
		
		/// <summary>
		/// Every string starts as null and Size as 0, so handlers can tell fields the raising code
		/// never set.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ImapMessagePartEventArgs() : base()
		{
			
					
			Charset = null;			
			_PartId = null;
			_Size = 0;
			_ContentType = null;
			_Filename = null;
			_ContentEncoding = null;
			_Parameters = null;
			_MultipartMode = null;
			_ContentId = null;
			_ContentDisposition = null;
			
		}
		
		#endregion

	}
}
