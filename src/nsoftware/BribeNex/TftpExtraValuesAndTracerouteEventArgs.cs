/*
 * Supplies three pieces of component support plus the event data for a trace component. The first
 * is a license provider for the Tftp component, and the second is a designer editor that opens an
 * about box. The third is an exception type for trace errors. The event-argument classes carry
 * error, hop and hop-name results. Their values are written through internal fields by the
 * component that raises the event, and callers can only read them through getters.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Runtime.InteropServices;
using nsoftware.BribeNex;
using FileTransfer;


namespace nsoftware.BribeNex {
	/// <summary>
	/// A license provider that the framework's LicenseManager calls when a Tftp instance is
	/// validated. It looks up keys under id 46.
	/// </summary>
	internal sealed class TftpExtraValues : LicenseProvider {
		/// <summary>
		/// Returns null only when there is no context. At run time, a saved key becomes a
		/// LicenseKey and is also copied into the component. Otherwise the method tries the license
		/// store, records any key it finds in the context, and returns a LicenseKey built from
		/// null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions) {
			int status = 0; FileTransfer.LicenseKey license = null; string licenseKey; Tftp component; 
		if (null == context)
		{
			return null;
		}
		// Only run-time contexts hold a key saved earlier. In design mode the method goes straight
		// to the store lookup below.
		if (context.UsageMode == LicenseUsageMode.Runtime)
		{
			licenseKey = context.GetSavedLicenseKey(type, (System.Reflection.Assembly) null);
			if (licenseKey != null)
			{
				// The key bytes are the saved key plus a string-table suffix, encoded with the
				// system default encoding. The instance is cast to Tftp, so this provider must
				// only be attached to that type.
				license = new FileTransfer.LicenseKey(System.Text.Encoding.Default.GetBytes(licenseKey + StringTable.StringTable.GetString(6876)));
				component = (Tftp) instance;
				component.RuntimeLicense = licenseKey;
			}
			if (license != null)
			{
				return license;
			}
		}
		// This point is reached in design mode, or at run time when the context had no saved key.
		if (license == null)
		{
			licenseKey = null;
			// A failed store lookup is swallowed, so licensing falls through to the null-keyed
			// result rather than throwing here.
			try {
				licenseKey = FileTransfer.LicenseStore.GetSavedKey(46, type, ref status);
			}
			catch (Exception) {}
			if (licenseKey != null)
			{
				// Saving the key in the context lets a later run-time lookup through
				// GetSavedLicenseKey return it.
				context.SetSavedLicenseKey(type, licenseKey);
			}
		}
        // Callers with a context therefore always receive a non-null License object, even when no
        // key was found.
        return new FileTransfer.LicenseKey(null);}
	}

	[ComVisible(false)]
	public class AboutTftpTypeEditor : FileTransfer.TypeEditorBase {
		/// <summary>
		/// The designer calls this when the property's editor button is used. It shows the about
		/// box under id 46, the same id the license lookup uses, and returns whatever value
		/// ShowAboutBox gives back.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override Object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, Object value) {
			Object result = ShowAboutBox((int) (46), context, provider, value);
			return result; }
	}

	/// <summary>
	/// Serializable like its base. The protected constructor and GetObjectData only forward to the
	/// base, so this type adds no fields of its own to the serialized data.
	/// </summary>
	[Serializable]
	public class BribeNexTracerouteException : nsoftware.BribeNex.BribeNexException {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public BribeNexTracerouteException() : base() { }
		/// <param name="msg">A message describing the exception.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public BribeNexTracerouteException(String msg) : base(msg) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public BribeNexTracerouteException(String msg, Exception e) : base(msg, e) { }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] protected BribeNexTracerouteException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { base.GetObjectData(info, context); }

		/// <summary>
		/// Wraps a ProtocolException raised inside the library so callers only deal with the
		/// BribeNex exception type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] internal BribeNexTracerouteException(FileTransfer.ProtocolException ex) : base(ex) { }
	}

    /// <summary>
    /// Event data for an error reported by the trace component. A new instance starts with code 0
    /// and null text until the raising method fills the internal fields.
    /// </summary>
    public class TracerouteErrorEventArgs : EventArgs {
		/// <summary>
		/// Set from the engine's charset by the method that raises the event; it is not exposed
		/// publicly.
		/// </summary>
		internal String Charset;

		internal int _ErrorCode;
		public int ErrorCode
		{  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {
			int value = _ErrorCode;
			return value;} 
		}

		internal String _Description;
		public String Description
		{  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {
			String value = _Description;
			return value;} 
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public TracerouteErrorEventArgs() : base() { Charset = null; _ErrorCode = 0; _Description = null; }
	}
	/// <summary>
	/// Event data for one hop of a trace. It carries the hop number, the hop address and a duration
	/// taken from the engine, and each starts at 0 or null.
	/// </summary>
	public class TracerouteHopEventArgs : EventArgs {
		internal String Charset;

		internal int _HopNumber;
		public int HopNumber
		{  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {
			int value = _HopNumber;
			return value;} 
		}

		internal String _HostAddress;
		public String HostAddress
		{  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {
			String value = _HostAddress;
			return value;} 
		}

		internal int _Duration;
		public int Duration
		{  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {
			int value = _Duration;
			return value;} 
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public TracerouteHopEventArgs() : base() { Charset = null; _HopNumber = 0; _HostAddress = null; _Duration = 0; }
	}
	/// <summary>
	/// Event data raised when a hop's host name lookup finishes. It carries the hop number, a
	/// status code and the resolved name.
	/// </summary>
	public class TracerouteHopResolvedEventArgs : EventArgs {
		internal String Charset;

		internal int _HopNumber;
		public int HopNumber
		{  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {
			int value = _HopNumber;
			return value;} 
		}

		internal int _StatusCode;
		public int StatusCode
		{  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {
			int value = _StatusCode;
			return value;} 
		}

		internal String _HopHostName;
		public String HopHostName
		{  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {
			String value = _HopHostName;
			return value;} 
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public TracerouteHopResolvedEventArgs() : base() { Charset = null; _HopNumber = 0; _StatusCode = 0; _HopHostName = null; }
	}
}
