namespace nsoftware.BribeNex {
	using FileTransfer;
	using System;
	using System.ComponentModel;

	using System.Runtime.CompilerServices;

	/// <summary>
	/// Contains information about a retrieved message.
	///
	/// <p>This type is part of the BribeNex API and is usually used to access a member of a collection.
	/// Objects of this type cannot be created with the "new" keyword and instead should be obtained
	/// from a property or a event parameter.</p>
	///
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ArticleInfo : ICloneable, IDisposable, IDescriptiveProps {
		/// <summary>
		/// Every property reads through this object; after Dispose it is null, so a getter throws
		/// NullReferenceException rather than BribeNexException.
		/// </summary>
		ArticleData data;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ArticleInfo() {
			data = null;
			// The public constructor starts from an empty ArticleData, while the internal one
			// wraps data supplied by the library.
			data = new ArticleData();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ArticleInfo(ArticleData obj) {
			data = null;
			// Stored by reference, so this wrapper and the caller share the same ArticleData; use
			// Clone for an independent copy.
			data = obj;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ArticleData Unwrap() {
			System.Object result = data;
			// Returns the wrapped object itself, not a copy, so changes made through it show up in
			// this ArticleInfo.
			return (ArticleData)result;
		}

		/// <summary>
		/// The approximate number of lines in the returned article.
		/// 			
		/// </summary>
		[DefaultValue(0)]
		public int ArticleLines {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Each getter turns a ProtocolException into BribeNexException, so callers of this
				// public type see only the library's public exception.
				try {
					System.Int32 result = data.GetLines();
					return result;
				}
				catch (ProtocolException e)  { throw new BribeNexException(e); }
			}
		}

		/// <summary>
		/// The sequential number of the current article in the currently selected newsgroup.
		/// 			
		/// </summary>
		[DefaultValue(0)]
		public int ArticleNumber {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					System.Int32 result = data.GetNumber();
					return result;
				}
				catch (ProtocolException e)  { throw new BribeNexException(e); }
			}
		}

		/// <summary>
		/// The size of the article in lines.
		/// 			
		/// </summary>
		[DefaultValue(0)]
		public int ArticleSize {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					System.Int32 result = data.GetSize();
					return result;
				}
				catch (ProtocolException e)  { throw new BribeNexException(e); }
			}
		}

		/// <summary>
		/// The recorded time and date included in the Date: header.
		/// 			
		/// </summary>
		[DefaultValue("")]
		public string Date {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					System.String result = data.GetDate();
					return result;
				}
				catch (ProtocolException e)  { throw new BribeNexException(e); }
			}
		}

		/// <summary>
		/// The full From: header.
		/// 			
		/// </summary>
		[DefaultValue("")]
		public string From {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					System.String result = data.GetFrom();
					return result;
				}
				catch (ProtocolException e)  { throw new BribeNexException(e); }
			}
		}

		/// <summary>
		/// The message ID.
		/// 			
		/// </summary>
		[DefaultValue("")]
		public string MessageId {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					System.String result = data.GetMessageId();
					return result;
				}
				catch (ProtocolException e)  { throw new BribeNexException(e); }
			}
		}

		/// <summary>
		/// The full list of other headers for the current article.
		/// 			
		/// </summary>
		[DefaultValue("")]
		public string OtherHeaders {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					System.String result = data.GetOtherHeaders();
					return result;
				}
				catch (ProtocolException e)  { throw new BribeNexException(e); }
			}
		}

		/// <summary>
		/// The full list of message-IDs referenced by the current article.
		/// 			
		/// </summary>
		[DefaultValue("")]
		public string References {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					System.String result = data.GetReferences();
					return result;
				}
				catch (ProtocolException e)  { throw new BribeNexException(e); }
			}
		}

		/// <summary>
		/// The Subject line (header) of the article.
		/// 			
		/// </summary>
		[DefaultValue("")]
		public string Subject {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try {
					System.String result = data.GetSubject();
					return result;
				}
				catch (ProtocolException e)  { throw new BribeNexException(e); }
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() {
			// Only the data object is disposed, and only when it implements IDisposable; data is
			// cleared in both cases, so a second call does nothing.
			if (data != null && data is IDisposable)
				((IDisposable)data).Dispose();
			data = null;
		}

		/// <summary>
		/// Makes a deep copy of this ArticleInfo object.
		/// 			the cloned ArticleInfo object
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Object Clone() {
			// Throws NullReferenceException once Dispose has run, because data is then null.
			System.Object result = new ArticleInfo((ArticleData) data.Clone());
			return result;
		}

		#region IDescriptiveProps interface
		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps() {
			System.String[] result;
			// If data does not take part in descriptive props, the fallback is an empty array
			// rather than null, so callers can enumerate the result without a check.
			if (data is IDescriptiveProps)
				result = ((IDescriptiveProps)data).GetDescriptiveProps();
			else
				result = new string[] {};
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShouldSerialize() {
			System.Boolean result;
			// The fallback is false, so data without IDescriptiveProps is not marked for
			// serialization.
			if (data is IDescriptiveProps)
				result = ((IDescriptiveProps)data).GetShouldSerialize();
			else
				result = false;
			return result;
		}
		#endregion
	}
}
