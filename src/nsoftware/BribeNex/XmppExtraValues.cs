/*
 * Supplies a license provider for Xmpp and a property-grid editor for its About entry. GetLicense
 * returns null when there is no context. At runtime, a saved key yields a license built from that
 * key, which is also copied onto the Xmpp instance. Otherwise the key is looked up through
 * LicenseStore and saved into the context.
 */
using System;
using System.Text;
using System.Data;
using System.Timers;
using System.Resources;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Net.Mail;
using System.Net.Mime;
using System.Net.NetworkInformation;
using System.Security.Cryptography;

namespace nsoftware.BribeNex {
    internal sealed class XmppExtraValues : System.ComponentModel.LicenseProvider
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, object instance, bool allowExceptions) {

            int bribenex70 = 0;
            FileTransfer.LicenseKey license = null;
            string lk;
            if (context==null)
                return null;
            if (context.UsageMode==System.ComponentModel.LicenseUsageMode.Runtime) {
                lk = context.GetSavedLicenseKey(type, null);
                if (lk != null) {
                    license = new FileTransfer.LicenseKey(System.Text.Encoding.Default.GetBytes(lk + StringTable.StringTable.Get(6876)));
                    // The cast assumes instance is an Xmpp, and any other object throws
                    // InvalidCastException. A null instance fails on the next line.
                    Xmpp xkey = (Xmpp)instance;
                    xkey.RuntimeLicense = lk;
                }
                if (license != null) {
                    return license;
                }
            }

            if (license == null) {
                lk = null;

                try {
                    // Any lookup exception is swallowed, leaving lk null so nothing gets saved.
                    lk = FileTransfer.LicenseStore.GetSavedKey(70, type, ref bribenex70);
                } catch (Exception) {}

                if (lk != null) {
                    context.SetSavedLicenseKey(type, lk);
                }
            }
            return new FileTransfer.LicenseKey(null);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
	public class AboutXmppTypeEditor : FileTransfer.TypeEditorBase {

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value) {
			// Forwards to the base helper with the same number used in GetLicense.
			object retVal = base.OpenHelpLink(70, context, provider, value);
			return retVal;
		}
    }
}
