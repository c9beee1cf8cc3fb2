using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Dynamic;

using System.ComponentModel.Design;
using System.Drawing.Design;

using FileTransfer;

namespace nsoftware.BribeNex {
	/// <summary>
	///  Represents the Caldav lock structure.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class CalLock: ICloneable, System.IDisposable, IDescriptiveProps {
		public Object Clone() {
			// Clones the settings record, so the copy and this lock can be changed independently.
			CalLock ret = new CalLock((SettingsProxy)proxy.Clone());
			return ret;
		}
		
		
		/// <summary>
		/// All lock properties are stored in this record and read from it; nothing is cached on
		/// this object.
		/// </summary>
		private SettingsProxy proxy;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string[] GetDescriptiveProps() { return proxy is IDescriptiveProps ? ((IDescriptiveProps)proxy).GetDescriptiveProps() : new string[]{}; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetShouldSerialize() { return proxy is IDescriptiveProps ? ((IDescriptiveProps)proxy).GetShouldSerialize() : false; }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
			public CalLock() {
			this.proxy = null;
			this.proxy = new SettingsProxy();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
			internal CalLock(SettingsProxy obj) {
			this.proxy = null;
			this.proxy = obj;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
			internal SettingsProxy Unwrap() {
			// Returns the live record, not a copy, so changes through it show on this lock.
			SettingsProxy ret = proxy; return ret;
		}

		/// <summary>
		///  The type of the lock.
		/// </summary>
		[DefaultValue("write")]
		public System.String LockType {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Lower-level ProtocolException errors are rethrown as BribeNexException so
				// callers see one exception type; every property below does the same.
				try { return this.proxy.GetNote(); } 
				catch(ProtocolException e) { throw new BribeNexException(e); } }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try { this.proxy.SetNote(value); } 
				catch(ProtocolException e) { throw new BribeNexException(e); } }
		}

		/// <summary>
		///  The owner of the lock.
		/// </summary>
		[DefaultValue("")]
		public System.String Owner {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try { return this.proxy.GetCategory(); } 
				catch(ProtocolException e) { throw new BribeNexException(e); } }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try { this.proxy.SetCategory(value); } 
				catch(ProtocolException e) { throw new BribeNexException(e); } }
		}

		/// <summary>
		///  The scope of the lock.
		/// </summary>
		[DefaultValue("")]
		public System.String Scope {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try { return this.proxy.GetDescription(); } 
				catch(ProtocolException e) { throw new BribeNexException(e); } }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try { this.proxy.SetDescription(value); } 
				catch(ProtocolException e) { throw new BribeNexException(e); } }
		}

		/// <summary>
		///  Time interval until the lock expires.
		/// </summary>
		[DefaultValue(0)]
		public int Timeout {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// The value is passed through without range checks, so any int, including zero or
				// negative, can be stored.
				try { return this.proxy.GetPriority(); } 
				catch(ProtocolException e) { throw new BribeNexException(e); } }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try { this.proxy.SetPriority(value); } 
				catch(ProtocolException e) { throw new BribeNexException(e); } }
		}

		/// <summary>
		///  Owner tokens for the lock.
		/// </summary>
		[DefaultValue("")]
		public System.String Tokens {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				try { return this.proxy.GetLabel(); } 
				catch(ProtocolException e) { throw new BribeNexException(e); } }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try { this.proxy.SetLabel(value); } 
				catch(ProtocolException e) { throw new BribeNexException(e); } }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
			public void Dispose() {
			// After Dispose the record is null and any property access throws
			// NullReferenceException, which is not caught as a BribeNexException.
			if (proxy != null && proxy is System.IDisposable)
				((System.IDisposable)proxy).Dispose();
			proxy = null;
		}
	}
}
