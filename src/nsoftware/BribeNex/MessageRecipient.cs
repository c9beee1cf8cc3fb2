/*
 * Exposes recipient fields by delegating to a wrapped ScopedKey: Address, Name, Options and
 * RecipientType map to its key, scope, alias and rank. Clone wraps a copy of that ScopedKey in a
 * new MessageRecipient. Dispose releases the ScopedKey, after which the accessors no longer work.
 */
namespace nsoftware.BribeNex {
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.ComponentModel;
	using FileTransfer;
	using System.Drawing.Design;
	using sysbit = System.Collections.Specialized;
	






	/// <summary>A recipient marked To, Cc, or Bcc whose address will appear in the email header.</summary>
	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class MessageRecipient : System.ICloneable, System.IDisposable, IDescriptiveProps {
				/// <summary>
				/// Typed as ICloneable, but every constructor stores a ScopedKey, which each
				/// property casts back to; Dispose sets it to null.
				/// </summary>
				System.ICloneable impl = null;
		#region MessageRecipient Constructors
		public MessageRecipient() {
			
			impl = (System.ICloneable)(new ScopedKey());
		
		}
		public MessageRecipient(string address) {
			
			impl = (System.ICloneable)(new ScopedKey(address));
		
		}
		public MessageRecipient(string address, int recipientType) {
			
			impl = (System.ICloneable)(new ScopedKey(address, recipientType));
		
		}
		/// <summary>
		/// Wraps the given object without copying it, so changes made through this recipient reach
		/// the caller's ScopedKey.
		/// </summary>
		internal MessageRecipient(ScopedKey obj) {
			
			impl = (System.ICloneable)obj;
		
		}
		/// <summary>
		/// Uses as, so it yields null once Dispose has cleared impl.
		/// </summary>
		internal ScopedKey Unwrap() { return impl as ScopedKey; }
		
		#endregion
		

		#region MessageRecipient Properties
		[DefaultValue("")]
		
		public string Address {
			get {
				try {
					// ProtocolException is rethrown as BribeNexException, so callers only see the
					// component's exception type. The same applies to every accessor below.
					return ((ScopedKey)impl).GetKey();
				} catch(ProtocolException e) {   throw new BribeNexException(e);  }
			}
			set {
				try {
					((ScopedKey)impl).SetKey((string)value);
				} catch(ProtocolException e) {   throw new BribeNexException(e);  }
			}
		}

		[DefaultValue("")]
		
		public string Name {
			get {
				try {
					return ((ScopedKey)impl).GetScope();
				} catch(ProtocolException e) {   throw new BribeNexException(e);  }
			}
			set {
				try {
					((ScopedKey)impl).SetScope((string)value);
				} catch(ProtocolException e) {   throw new BribeNexException(e);  }
			}
		}

		[DefaultValue("")]
		
		public string Options {
			get {
				try {
					return ((ScopedKey)impl).GetAlias();
				} catch(ProtocolException e) {   throw new BribeNexException(e);  }
			}
			set {
				try {
					((ScopedKey)impl).SetAlias((string)value);
				} catch(ProtocolException e) {   throw new BribeNexException(e);  }
			}
		}

		[DefaultValue(EmailRecipientTypes.rtTo)]
		
		public EmailRecipientTypes RecipientType {
			get {
				try {
					// The rank integer is cast straight to the enum with no range check, and the
					// setter stores the enum's int value as is.
					return (EmailRecipientTypes)((ScopedKey)impl).GetRank();
				} catch(ProtocolException e) {   throw new BribeNexException(e);  }
			}
			set {
				try {
					((ScopedKey)impl).SetRank((int)value);
				} catch(ProtocolException e) {   throw new BribeNexException(e);  }
			}
		}

		#endregion
		
		/// <summary>
		/// The inner object is disposed only if it implements IDisposable, but the reference is
		/// dropped in either case.
		/// </summary>
		public void Dispose() { if (impl is IDisposable) ((IDisposable)impl).Dispose(); impl = null; }

		#region ICloneable implementation
		public object Clone() {
			// Relies on ScopedKey.Clone returning a ScopedKey; the new recipient wraps that
			// result, not this instance's object.
			object retVal = new MessageRecipient((ScopedKey)impl.Clone());
			return retVal;
		}
		#endregion
		#region MessageRecipient Methods
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string[] GetDescriptiveProps() {
			// Without an IDescriptiveProps implementation, including after Dispose, this returns
			// an empty array and GetShouldSerialize returns false.
			return (impl is IDescriptiveProps)? ((IDescriptiveProps)impl).GetDescriptiveProps() : new string[]{};
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShouldSerialize() {
			return (impl is IDescriptiveProps)? ((IDescriptiveProps)impl).GetShouldSerialize() : false;
		}
		#endregion
		
	}
	
}
