using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Messaging;
using Newtonsoft.Json;
using System.Xml.Serialization;
using RestSharp;
using System.Runtime.InteropServices;
using System.Management;
using System.Text;
using System.Windows.Forms.DataVisualization;
using System.Windows.Forms;
using nsoftware.BribeNex;
using FileTransfer;
using System.ServiceModel;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Linq;

namespace nsoftware.BribeNex
{
	// Support Classes 
	internal sealed class MimeExtraValues : LicenseProvider {
	    /// <summary>
	    /// Supplies the licence for a Mime component. A null context yields no licence; otherwise a
	    /// licence object is always returned.
	    /// </summary>
	    public override License GetLicense(LicenseContext context, Type type, 
	      Object instance, bool allowExceptions) 
	    {
			int licenseState = 0;
			License lic = null;
			if (context == null) return null;
			
			// At run time, a key saved in the license context takes priority over the key store.
			if (context.UsageMode == LicenseUsageMode.Runtime)
			{
				string key = context.GetSavedLicenseKey(type, null);
				if (key != null) {
					// The saved key is combined with a fixed table string before its bytes are
					// taken with the system default encoding.
					lic = new FileTransfer.LicenseKey(System.Text.Encoding.Default.GetBytes(key + StringTable.StringTable.GetString(6876)));
					// The cast expects the licensed instance to be a Mime and throws
					// InvalidCastException for any other type. The raw key is then kept on the
					// component.
					Mime o = (Mime) instance;
					o.RuntimeLicense = key;
				}
				// If no saved key exists at run time, the code falls through to the key store
				// lookup below.
				if (lic != null) return lic;
			}
			
			if (lic == null)
			{
				string key = null;
				try {
					// Any failure in the store lookup is swallowed and leaves the key null. The
					// value 28 is the same identifier passed to the about box.
					key = FileTransfer.LicenseStore.GetSavedKey(28, type, ref licenseState);
				} catch (Exception) {}
				if (key != null) {
					// Saving the found key in the context lets a later runtime call read it back
					// through GetSavedLicenseKey.
					context.SetSavedLicenseKey(type, key);
				}
				// On this path the licence is built without key bytes, whether or not a key was
				// found.
				lic = new FileTransfer.LicenseKey(null);
			}
	        return lic;
	    }
	}
	
	[ComVisibleAttribute(false)]
	public class AboutMimeTypeEditor : FileTransfer.TypeEditorBase 
	{
		public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
		{
			// The about box is shown for product identifier 28, matching the licence store lookup.
			Object result = ShowAboutBox(28, context, provider, value);
			return result;      
		}
	}
}
