using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing.Design;
using FileTransfer;

namespace nsoftware.BribeNex {
	/// <summary>
	/// Supplies licenses for Odata, either from a saved runtime key or by looking one up and saving
	/// it.
	/// </summary>
	internal sealed class OdataExtraValues : LicenseProvider {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			int keyStatus = 0;
			LicenseKey license = null;
			String key;
			Odata component;
			// Without a context there is nowhere to read or save a key, so no license is returned.
			if(null==context) {
				return null;
			}
			if(context.UsageMode==LicenseUsageMode.Runtime) {
				key = context.GetSavedLicenseKey(type, null);
				if(key!=null) {
					// The saved key is combined with a string-table value before it becomes
					// license bytes; the component's RuntimeLicense receives the bare key, not the
					// combined value.
					license=new LicenseKey(System.Text.Encoding.Default.GetBytes(key+StringTable.StringTable.GetString(6876)));
					// This cast assumes the instance being licensed is an Odata; any other
					// instance type throws InvalidCastException here.
					component = (Odata)instance;
					component.RuntimeLicense = key;
				}
				if(license!=null) {
					return license;
				}
			}
			// This is reached at design time, or at runtime when no key was saved.
			if(license == null) {
				key = null;
				try {
					// Any exception from the store lookup is swallowed, so a failed lookup behaves
					// like a missing key.
					key = LicenseStore.GetSavedKey(81, type, ref keyStatus);
				} catch (Exception){
				}
				if(key!=null) {
					// Storing the key in the context lets a later runtime call read it back
					// through GetSavedLicenseKey.
					context.SetSavedLicenseKey(type, key);
				}
			}
			// Every path that gets this far returns a license with null bytes, whether or not a
			// key was found or stored.
			return new LicenseKey(null);
		}
	}
	[ComVisible(false)]
	public class AboutOdataTypeEditor : TypeEditorBase {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			// The same 81 identifier is passed to the license store lookup above.
			object result = ShowAboutDialog(81, context, provider, value);
			return result;
		}
	}
}
