/*
 * Defines the exception type for Smpp errors and one EventArgs class per Smpp event, each a plain
 * data carrier. Every event class keeps its values in internal fields, which only code in the same
 * assembly can set, and shows them to handlers through read-only properties; ResponseErrorCode on
 * the MessageIn arguments is the one value a handler can also write. Every event class carries an
 * internal Charset, which the PITrail arguments use to turn raw PDU bytes into text.
 * Event-argument constructors set every field to null or zero.
 */
using System;
using System.ComponentModel;

namespace nsoftware.BribeNex{
#region Exception
	/// <summary>The exception that is thrown when an BribeNexSmpp error occurs.</summary>
	[Serializable]
	public  class BribeNexSmppException : BribeNexException
	{
		#region Constructors
				
		/// <summary>
		/// The parameterless and message-only constructors pass straight to BribeNexException,
		/// giving the usual set of exception constructors.
		/// </summary>
		public BribeNexSmppException() : base() { }		

		public BribeNexSmppException(string msg) : base(msg) { }	
		
		public BribeNexSmppException(string msg, System.Exception e) : base(msg, e) { }	
				
		/// <summary>
		/// Serialization constructor that lets a serialized instance be rebuilt; this class adds no
		/// fields, so the base restores all state.
		/// </summary>
		protected BribeNexSmppException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

		/// <summary>
		/// Demands SerializationFormatter permission from callers, then lets the base class write
		/// all state, since this subclass adds nothing to write.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			base.GetObjectData(info, context);
		}		

        /// <summary>
        /// Internal only: code in this assembly can wrap a FileTransfer.ErrorInfo, while outside
        /// callers build the exception from a message instead.
        /// </summary>
        internal BribeNexSmppException(FileTransfer.ErrorInfo e) : base(e) {}
		#endregion
	}
#endregion
	
	#region Event Classes
	/// <summary>Information about the Connected event of an BribeNexSmpp component.</summary>
	public class SmppConnectedEventArgs : EventArgs {
		/// <summary>
		/// No member of this class reads Charset; among these classes only SmppPITrailEventArgs
		/// uses it, to decode PDU text.
		/// </summary>
		internal String Charset;

		/// <summary>
		/// Backing fields are internal so code in the same assembly can fill them; the properties
		/// below expose them read-only.
		/// </summary>
		internal int _StatusCode;
		internal String _Description;

        /// <summary>
        /// Getter only, so a handler cannot change the status code; it reads 0 until assigned.
        /// </summary>
        public int StatusCode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int _tmp192 = _StatusCode; return _tmp192; } }

        public String Description { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { String _tmp193 = _Description; return _tmp193; } }

		/// <summary>Creates a new SmppConnectedEventArgs.</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SmppConnectedEventArgs(){
			// These resets match the defaults the runtime gives anyway, so a fresh instance reads
			// status 0 and a null description.
			Charset = null;
			_StatusCode = 0;
			_Description = null;
		}
	}

	/// <summary>Information about the ConnectionStatus event of an BribeNexSmpp component.</summary>
	public class SmppConnectionStatusEventArgs : EventArgs {
		internal String Charset;

		/// <summary>
		/// Only code in the same assembly can assign these; a fresh instance reads null, 0 and
		/// null.
		/// </summary>
		internal String _ConnectionEvent;
		internal int _StatusCode;
		internal String _Description;

        /// <summary>
        /// All three properties are read-only to handlers.
        /// </summary>
        public String ConnectionEvent { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { String _tmp194 = _ConnectionEvent; return _tmp194; } }
        public int StatusCode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int _tmp195 = _StatusCode; return _tmp195; } }
        public String Description { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { String _tmp196 = _Description; return _tmp196; } }

		/// <summary>Creates a new SmppConnectionStatusEventArgs.</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SmppConnectionStatusEventArgs(){
			Charset = null;
			_ConnectionEvent = null;
			_StatusCode = 0;
			_Description = null;
		}
	}

	/// <summary>Information about the Disconnected event of an BribeNexSmpp component.</summary>
	public class SmppDisconnectedEventArgs : EventArgs {
		internal String Charset;

		/// <summary>
		/// Same status-code and description pair as the Connected arguments, here carried for the
		/// Disconnected event.
		/// </summary>
		internal int _StatusCode;
		internal String _Description;

        public int StatusCode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int _tmp197 = _StatusCode; return _tmp197; } }

        public String Description { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { String _tmp198 = _Description; return _tmp198; } }

		/// <summary>Creates a new SmppDisconnectedEventArgs.</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SmppDisconnectedEventArgs(){
			Charset = null;
			_StatusCode = 0;
			_Description = null;
		}
	}

	/// <summary>Information about the Error event of an BribeNexSmpp component.</summary>
	public class SmppErrorEventArgs : EventArgs {
		internal String Charset;

		/// <summary>
		/// ErrorCode is a separate field from the StatusCode of the connection classes; a fresh
		/// instance reports 0 until it is assigned.
		/// </summary>
		internal int _ErrorCode;
		internal String _Description;

        /// <summary>
        /// Read-only: a handler can inspect the error but not change it.
        /// </summary>
        public int ErrorCode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int _tmp199 = _ErrorCode; return _tmp199; } }

        public String Description { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { String _tmp200 = _Description; return _tmp200; } }

		/// <summary>Creates a new SmppErrorEventArgs.</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SmppErrorEventArgs(){
			Charset = null;
			_ErrorCode = 0;
			_Description = null;
		}
	}

	/// <summary>Information about the MessageIn event of an BribeNexSmpp component.</summary>
	public class SmppMessageInEventArgs : EventArgs {
		internal String Charset;

		internal String _SourceAddress;
		/// <summary>
		/// Times are held as strings, so no date parsing happens in this class.
		/// </summary>
		internal String _ScheduleDeliveryTime;
		internal String _ValidityPeriod;
		internal String _Message;
		/// <summary>
		/// The three part fields are independent ints with nothing here tying MessagePart to
		/// MessagePartCount; all three start at 0.
		/// </summary>
		internal int _MessagePart;
		internal int _MessagePartCount;
		internal int _MessagePartReference;
		internal String _DestinationAddress;
		/// <summary>
		/// The only field in these classes with a public setter: a handler can change it, and any
		/// code holding the same instance can read the new value after the handler returns.
		/// </summary>
		internal int _ResponseErrorCode;

        public String SourceAddress { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { String _tmp201 = _SourceAddress; return _tmp201; } }
        public String ScheduleDeliveryTime { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { String _tmp202 = _ScheduleDeliveryTime; return _tmp202; } }
        public String ValidityPeriod { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { String _tmp203 = _ValidityPeriod; return _tmp203; } }
        public String Message { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { String _tmp204 = _Message; return _tmp204; } }
        public int MessagePart { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int _tmp205 = _MessagePart; return _tmp205; } }
        public int MessagePartCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int _tmp206 = _MessagePartCount; return _tmp206; } }
        public int MessagePartReference { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int _tmp207 = _MessagePartReference; return _tmp207; } }
        public String DestinationAddress { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { String _tmp208 = _DestinationAddress; return _tmp208; } }
        /// <summary>
        /// Getter and setter go straight to _ResponseErrorCode with no range check, so any int is
        /// stored exactly as given.
        /// </summary>
        public int ResponseErrorCode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int _tmp209 = _ResponseErrorCode; return _tmp209; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { _ResponseErrorCode = value; } }

		/// <summary>Creates a new SmppMessageInEventArgs.</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SmppMessageInEventArgs(){
			// Every field, the writable response code included, starts at null or 0, so a handler
			// that sets nothing leaves ResponseErrorCode at 0.
			Charset = null;
			_SourceAddress = null;
			_ScheduleDeliveryTime = null;
			_ValidityPeriod = null;
			_Message = null;
			_MessagePart = 0;
			_MessagePartCount = 0;
			_MessagePartReference = 0;
			_DestinationAddress = null;
			_ResponseErrorCode = 0;
		}
	}

	/// <summary>Information about the MessageStatus event of an BribeNexSmpp component.</summary>
	public class SmppMessageStatusEventArgs : EventArgs {
		internal String Charset;

		/// <summary>
		/// MessageId and FinalDate stay strings, and MessageState and MessageError are plain ints
		/// with no enum or range applied in this class.
		/// </summary>
		internal String _MessageId;
		internal int _MessageState;
		internal int _MessageError;
		internal String _FinalDate;

        public String MessageId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { String _tmp212 = _MessageId; return _tmp212; } }
        public int MessageState { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int _tmp213 = _MessageState; return _tmp213; } }
        public int MessageError { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int _tmp214 = _MessageError; return _tmp214; } }
        public String FinalDate { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { String _tmp215 = _FinalDate; return _tmp215; } }

		/// <summary>Creates a new SmppMessageStatusEventArgs.</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SmppMessageStatusEventArgs(){
			Charset = null;
			_MessageId = null;
			_MessageState = 0;
			_MessageError = 0;
			_FinalDate = null;
		}
	}

	/// <summary>Information about the PITrail event of an BribeNexSmpp component.</summary>
	public class SmppPITrailEventArgs : EventArgs {
		internal String Charset;

		/// <summary>
		/// Direction is a bare int, and this class gives no mapping of its values.
		/// </summary>
		internal int _Direction;
		/// <summary>
		/// Holds the raw bytes; the PDU property decodes them on demand instead of keeping a
		/// second, text copy.
		/// </summary>
		internal byte[] _PDUB;
		internal int _CommandLength;
		internal int _CommandId;
		internal String _CommandDescription;
		internal String _CommandStatus;
		internal int _SequenceNumber;

        public int Direction { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int _tmp216 = _Direction; return _tmp216; } }
        /// <summary>
        /// Returns the stored array itself rather than a copy, so a handler that changes its bytes
        /// also changes what PDU decodes afterward.
        /// </summary>
        public byte[] PDUB { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { byte[] _tmp217 = _PDUB; return _tmp217; } }
        /// <summary>
        /// Decodes on every read by calling FileTransfer.TextCodec.DecodeText with this instance's
        /// Charset, so a changed Charset or byte array gives different text on the next read; on an
        /// instance as the constructor leaves it, both arguments are null.
        /// </summary>
        public string PDU { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { String _tmp218 = FileTransfer.TextCodec.DecodeText(PDUB, Charset); return _tmp218; } }
        /// <summary>
        /// CommandLength, CommandId and SequenceNumber are stored as ints, while CommandStatus is
        /// kept as a string rather than a number.
        /// </summary>
        public int CommandLength { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int _tmp219 = _CommandLength; return _tmp219; } }
        public int CommandId { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int _tmp220 = _CommandId; return _tmp220; } }
        public String CommandDescription { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { String _tmp221 = _CommandDescription; return _tmp221; } }
        public String CommandStatus { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { String _tmp222 = _CommandStatus; return _tmp222; } }
        public int SequenceNumber { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { int _tmp223 = _SequenceNumber; return _tmp223; } }

		/// <summary>Creates a new SmppPITrailEventArgs.</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SmppPITrailEventArgs(){
			// All header values start at 0 and PDUB at null until code in the same assembly
			// assigns them.
			Charset = null;
			_Direction = 0;
			_PDUB = null;
			_CommandLength = 0;
			_CommandId = 0;
			_CommandDescription = null;
			_CommandStatus = null;
			_SequenceNumber = 0;
		}
	}

	/// <summary>Information about the ReadyToSend event of an BribeNexSmpp component.</summary>
	public class SmppReadyToSendEventArgs : EventArgs {
		/// <summary>
		/// Has no public members, so a handler gets no data from it beyond its type.
		/// </summary>
		internal String Charset;

		/// <summary>Creates a new SmppReadyToSendEventArgs.</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SmppReadyToSendEventArgs(){
			// Charset is the only field, so this single assignment leaves the instance fully
			// reset.
			Charset = null;
		}
	}
	#endregion
}
