/*
 * Exposes a calendar alarm's settings as a public object, keeping every value in one wrapped
 * AuthToken and reading and writing them through its accessors. Each property maps to one accessor
 * pair: Action to kind, Attachment to username, AttachmentType to secret, Duration to server,
 * Message to path, Recipient to query, Repeat to port, Subject to nonce and Trigger to identity.
 * Library code builds a CalAlarm around an existing token through the internal constructor and
 * gets the token back with Unwrap. Clone copies the token, while Dispose releases it and clears
 * the field, after which property access fails.
 */
using System;
using System.ComponentModel;
using FileTransfer;

namespace nsoftware.BribeNex {
	/// <summary>
	/// ExpandableObjectConverter lets a property grid show this object as an expandable node
	/// listing its properties.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class CalAlarm : ICloneable, IDisposable, IDescriptiveProps {
		#region Constructors
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CalAlarm() {
			// The DefaultValue attributes below only tell designers what counts as unchanged; the
			// starting values come from this parameterless AuthToken.
			fUnderlyingObject = new AuthToken();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CalAlarm(string trigger, Actions action) {
			// The enum goes in as its integer value, and the Action getter casts it back, so the
			// round trip keeps whatever number was stored.
			fUnderlyingObject = new AuthToken(trigger, (int) action);
		}

		#endregion

		#region wrapped object

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal CalAlarm(AuthToken obj) {
			// The given reference itself is stored, not a copy, so changes made through this
			// wrapper and through the caller's reference affect the same token.
			fUnderlyingObject = obj;
		}

		#endregion

		/// <summary>
		/// Returns the shared token, or null once Dispose has run.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal AuthToken Unwrap() { return fUnderlyingObject; }
		#region Properties

		/// <summary>
		/// The action to be performed when the alarm is triggered.
		/// </summary>
		
		[DefaultValue(Actions.aNoAlarm)]
		public Actions Action {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					// The int from GetKind is cast without a range check, so a number with no
					// Actions member comes back as an unnamed enum value rather than an error.
					return (Actions) fUnderlyingObject.GetKind();
				}
				catch(ProtocolException e) {
					// Protocol errors from the underlying object are rethrown as BribeNexException,
					// so callers only need to catch the library's own exception type. Every
					// property below follows the same pattern.
					throw new BribeNexException(e);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					fUnderlyingObject.SetKind((int) value);
				}
				catch(ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// The attachment included with the alarm. This property applies only to EMAIL alarms.
		/// </summary>
		
		[DefaultValue("")]
		public string Attachment {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					// Attachment is stored in the token's username slot, and AttachmentType in its
					// secret slot below.
					return fUnderlyingObject.GetUsername();
				}
				catch(ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					fUnderlyingObject.SetUsername(value);
				}
				catch(ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// The mime-type of the attachment.
		/// </summary>
		
		[DefaultValue("")]
		public string AttachmentType {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					return fUnderlyingObject.GetSecret();
				}
				catch(ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					fUnderlyingObject.SetSecret(value);
				}
				catch(ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// How long the alarm should play.
		/// </summary>
		
		[DefaultValue("")]
		public string Duration {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					// Duration is kept as text in the server slot, so this layer does not parse or
					// check its format.
					return fUnderlyingObject.GetServer();
				}
				catch(ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					fUnderlyingObject.SetServer(value);
				}
				catch(ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// The message for Alert and Email alerts.
		/// </summary>
		
		[DefaultValue("")]
		public string Message {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					// Message is stored in the path slot.
					return fUnderlyingObject.GetPath();
				}
				catch(ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					fUnderlyingObject.SetPath(value);
				}
				catch(ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// Name of the Email recipient to receive the alarm.
		/// </summary>
		
		[DefaultValue("")]
		public string Recipient {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					// Recipient is stored in the query slot.
					return fUnderlyingObject.GetQuery();
				}
				catch(ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					fUnderlyingObject.SetQuery(value);
				}
				catch(ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// Number of times the alarm should play.
		/// </summary>
		
		[DefaultValue(0)]
		public int Repeat {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					// Repeat uses the port slot, and this layer does not check its range, so any
					// limit on negative or large counts depends on GetPort and SetPort.
					return fUnderlyingObject.GetPort();
				}
				catch(ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					fUnderlyingObject.SetPort(value);
				}
				catch(ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// The subject for email alarms.
		/// </summary>
		
		[DefaultValue("")]
		public string Subject {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					// Subject is stored in the nonce slot.
					return fUnderlyingObject.GetNonce();
				}
				catch(ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					fUnderlyingObject.SetNonce(value);
				}
				catch(ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}

		/// <summary>
		/// The trigger that will generate the alarm.
		/// </summary>
		
		[DefaultValue("")]
		public string Trigger {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				try {
					// Trigger is stored in the identity slot, and the two-argument constructor
					// sets it too.
					return fUnderlyingObject.GetIdentity();
				}
				catch(ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				try {
					fUnderlyingObject.SetIdentity(value);
				}
				catch(ProtocolException e) {
					throw new BribeNexException(e);
				}
			}
		}
		#endregion

		///! <exclude/>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose() {
			// The token is disposed only if its type implements IDisposable. Clearing the field
			// afterwards makes a second Dispose do nothing. After that, getters and setters throw
			// NullReferenceException, which the ProtocolException handlers do not convert.
			if (fUnderlyingObject != null && fUnderlyingObject is IDisposable)
				((IDisposable) fUnderlyingObject).Dispose();
			fUnderlyingObject = null;
		}

		#region Clone
		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object Clone() {
			// The new wrapper gets its own token from AuthToken.Clone, so how deep the copy goes
			// depends on that method. Calling this after Dispose throws.
			return new CalAlarm((AuthToken) fUnderlyingObject.Clone());
		}
		#endregion

	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps() {
			// The check runs on the object at run time and falls back to an empty array when the
			// token lacks IDescriptiveProps. The fallback also applies after Dispose, because null
			// never passes an is test.
			return (object) fUnderlyingObject is IDescriptiveProps ? ((IDescriptiveProps) (object) fUnderlyingObject).GetDescriptiveProps() : new string[0];
		}
		
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShouldSerialize() {
			// Returns false when the token does not implement IDescriptiveProps or has been
			// disposed.
			return (object) fUnderlyingObject is IDescriptiveProps ? ((IDescriptiveProps) (object) fUnderlyingObject).GetShouldSerialize() : false;
		}

		/// <summary>
		/// This field is the only state the class has; every property, Clone and Unwrap go through
		/// it.
		/// </summary>
		private AuthToken fUnderlyingObject;
	}
}
