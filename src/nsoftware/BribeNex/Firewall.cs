/*
 * Exposes proxy and firewall connection settings (an auto-detect flag, firewall type, host, port,
 * user and password) as properties over a ConnectionOptions instance. Each getter and setter
 * forwards to a matching method on that instance. The instance is either created fresh or handed
 * in by library code, and Unwrap returns it, so both sides see the same settings. The
 * TypeConverter attribute lets property grids show these settings as an expandable nested object.
 * Once Dispose clears the instance, property access and Clone no longer work.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using FileTransfer;

namespace nsoftware.BribeNex {
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Firewall : ICloneable, IDisposable, IDescriptiveProps {
		/// <summary>
		/// All settings live in this object; the wrapper keeps no state of its own.
		/// </summary>
		private ConnectionOptions impl;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Firewall() {
			this.impl = null;
			this.impl = new ConnectionOptions();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Firewall(ConnectionOptions obj) {
			this.impl = null;
			// Adopts the given instance without copying it.
			this.impl = obj;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ConnectionOptions Unwrap() {
			ConnectionOptions ret = this.impl;
			return ret;
		}

		[
		DefaultValue(false),
		]
		public bool AutoDetect {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				bool ret;
				// Internal ProtocolException errors are rethrown as BribeNexException, so callers
				// only need to handle the library's public exception type.
				try {
					ret = this.impl.GetOptionFlag();
				}
				catch (ProtocolException ex) {
					throw new BribeNexException(ex);
				}
				return ret;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {
					this.impl.SetOptionFlag(value);
				}
				catch (ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
		}

		[
		DefaultValue(FirewallTypes.fwNone),
		]
		public FirewallTypes FirewallType {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				FirewallTypes ret;
				try {
					// Converts between the enum and the integer proxy type by numeric value;
					// nothing checks the range, so an unmatched integer comes back as an undefined
					// FirewallTypes value.
					ret = (FirewallTypes)this.impl.GetProxyType();
				}
				catch (ProtocolException ex) {
					throw new BribeNexException(ex);
				}
				return ret;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {
					// Passes the enum's numeric value straight through, with no check here that it
					// is a defined member.
					this.impl.SetProxyType((int)value);
				}
				catch (ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
		}

		[
		DefaultValue(""),
		]
		public string Host {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				string ret;
				try {
					ret = this.impl.GetServer();
				}
				catch (ProtocolException ex) {
					throw new BribeNexException(ex);
				}
				return ret;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {
					this.impl.SetServer(value);
				}
				catch (ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
		}

		[
		DefaultValue(""),
		]
		public string Password {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				string ret;
				try {
					ret = this.impl.GetPassword();
				}
				catch (ProtocolException ex) {
					throw new BribeNexException(ex);
				}
				return ret;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {
					this.impl.SetPassword(value);
				}
				catch (ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
		}

		[
		DefaultValue(0),
		]
		public int Port {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				int ret;
				try {
					ret = this.impl.GetPort();
				}
				catch (ProtocolException ex) {
					throw new BribeNexException(ex);
				}
				return ret;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {
					// The port is forwarded unchanged; this wrapper does no range check of its
					// own.
					this.impl.SetPort(value);
				}
				catch (ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
		}

		[
		DefaultValue(""),
		]
		public string User {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				string ret;
				try {
					ret = this.impl.GetUser();
				}
				catch (ProtocolException ex) {
					throw new BribeNexException(ex);
				}
				return ret;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				try {
					this.impl.SetUser(value);
				}
				catch (ProtocolException ex) {
					throw new BribeNexException(ex);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() {
			// Disposes the backing object only if it implements IDisposable, but clears the
			// reference either way.
			if (this.impl != null && this.impl is IDisposable) {
				((IDisposable)this.impl).Dispose();
			}
			this.impl = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object Clone() {
			// Wraps the result of impl.Clone() rather than impl itself, so the copy does not hold
			// this object's ConnectionOptions reference.
			object ret = new Firewall((ConnectionOptions)this.impl.Clone());
			return ret;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps() {
			// Falls back to an empty array when the backing object does not implement
			// IDescriptiveProps.
			string[] a = (this.impl is IDescriptiveProps) ? ((IDescriptiveProps)this.impl).GetDescriptiveProps() : new string[] {};
			return a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShouldSerialize() {
			// Falls back to false when the backing object does not implement IDescriptiveProps.
			bool ret = (this.impl is IDescriptiveProps) ? ((IDescriptiveProps)this.impl).GetShouldSerialize() : false;
			return ret;
		}
	}
}
