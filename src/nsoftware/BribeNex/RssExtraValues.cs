/*
 * Supplies licenses for the Rss component through the .NET LicenseProvider hook. At runtime it
 * reuses a key already saved in the license context and records that key on the Rss instance.
 * Otherwise it looks up a saved key, writes any key it finds into the context, and returns a
 * LicenseInfo built from null.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Drawing.Design;

namespace nsoftware.BribeNex{
	/// <summary>License provider for the Rss component.</summary>
	internal sealed class RssExtraValues
		: LicenseProvider
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override License GetLicense(LicenseContext context, System.Type type, object instance, bool allowExceptions) 
		{
			
			int _extra_values = 0; FileTransfer.LicenseInfo _li = null;

			// With no context there is nowhere to read or save a key, so no license is returned at
			// all.
			if (null == context) {
				return null;
			} if (context.UsageMode == LicenseUsageMode.Runtime) {
				//get the cached license key if any
				string str = context.GetSavedLicenseKey(type, null);
				if (null != str) {
					_li = new FileTransfer.LicenseInfo(System.Text.Encoding.Default.GetBytes(str + "WebXceptionEntry" + 92));
					Rss c = (Rss)instance;
					//save the runtime key for instantiation time checking
					c.RuntimeLicense = str;
				}
				if (_li != null) {
					return _li;
				}
			}

			if (null == _li) {
				String _odt_19 = null;
				try {
					// Any lookup failure is swallowed and leaves the key null, so the context is
					// then left unchanged.
					_odt_19 = FileTransfer.LicenseKeyLookup.GetSavedKey(59, type, ref _extra_values);
				} catch (Exception) {}
				
				if (null != _odt_19) {
					context.SetSavedLicenseKey(type, _odt_19);
				}
			}

			_li = new FileTransfer.LicenseInfo(null);

			
			return _li;
		}
	}
} // nsoftware.BribeNex
