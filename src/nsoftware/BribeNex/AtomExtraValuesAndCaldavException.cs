/*
 * Provides a license provider that resolves a license key for the Atom component, a type editor
 * that opens an about box, and an exception type derived from BribeNexException. At runtime
 * GetLicense reuses a key saved in the license context and hands it to the Atom instance.
 * Otherwise it fetches a key from LicenseStore and saves it into the context for later runtime
 * use.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.IO;
using System.Security.Permissions;
using System.Text;
using nsoftware.BribeNex;
using FileTransfer;


namespace nsoftware.BribeNex {
internal sealed class AtomExtraValues : LicenseProvider {
  [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions) {
int code = 0;
LicenseKey license = null;
string key;
Atom atom;

// A null context yields no license at all, unlike every other path, which returns a LicenseKey
// object.
if (null == context) {
return null;
}
if (context.UsageMode == LicenseUsageMode.Runtime) {
key = context.GetSavedLicenseKey(type, null);
if (key != null) {
license = new LicenseKey(System.Text.Encoding.Default.GetBytes(key + StringTable.StringTable.Get(6876)));
// Instance must be an Atom here or the cast throws; it receives the raw saved key, not the
// suffixed bytes.
atom = (Atom) instance;atom.RuntimeLicense = key; }
if (license != null) {
return license;
}}

// Reached at design time, or at runtime when the context held no saved key.
if (license == null) {
key = null;
try {
// Any lookup exception is swallowed, leaving key null so nothing is saved into the context.
key = LicenseStore.GetSavedKey(69, type, ref code);
} catch(Exception) {}
if (key != null) {
context.SetSavedLicenseKey(type, key);
}}
// The returned object is the same whether or not a key was found, and allowExceptions is never
// consulted.
return new LicenseKey(null);
}

[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public AtomExtraValues() {
}
}


[ComVisibleAttribute(false)]
public class AboutAtomTypeEditor : TypeEditorBase {

	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override Object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, Object value) {
	// Passes the same 69 that GetLicense gives LicenseStore, and returns whatever ShowAboutBox
	// yields as the edited value.
	Object result = ShowAboutBox(69, context, provider, value);return result;}

	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public AboutAtomTypeEditor() {
	}
}

[Serializable()]
public class BribeNexCaldavException : BribeNexException {
	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public BribeNexCaldavException() {
	}

	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public BribeNexCaldavException(string msg) : base(msg) {
	}

	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public BribeNexCaldavException(string msg, Exception e) : base(msg, e) {
	}

	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected BribeNexCaldavException(SerializationInfo info, StreamingContext context) : base(info, context) {
	}

	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
	public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			// The class adds no fields, so only base data is written; the protected constructor
			// reads it back.
			base.GetObjectData(info, context);
	}

	/// <summary>
	/// Wraps a ProtocolException through the matching base constructor.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	internal BribeNexCaldavException(ProtocolException e) : base(e) {
	}
}
}
