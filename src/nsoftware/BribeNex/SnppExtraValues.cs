/*
 * License provider for Snpp: at runtime a key saved in the context becomes a LicenseKey and is
 * also copied to the instance; otherwise LicenseStore is queried and any key found is saved into
 * the context.
 */
using System;
using System.Text;
using FileTransfer;
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace nsoftware.BribeNex
{
	sealed class SnppExtraValues : LicenseProvider
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions)
		{
			int status = 0;
			LicenseKey m = null;
			if(context == null)
			{
				return null;
			}
			if (LicenseUsageMode.Runtime == context.UsageMode)
			{
				string licenseKey = context.GetSavedLicenseKey(type, null);
				if (licenseKey != null)
				{
					// The saved key is joined with AboutSnpp.assemblyKey before encoding; instance
					// must be a Snpp or the cast throws.
					m = new LicenseKey(System.Text.Encoding.Default.GetBytes(licenseKey + AboutSnpp.assemblyKey));
					Snpp c = (Snpp) instance;
					c.RuntimeLicense = licenseKey;
				}
				if (m != null)
				{
					return m;
				}
			}
			// Also reached at runtime when the context held no saved key.
			if(m == null)
			{
				string licenseKey = null;
				try
				{
					// Any exception from the store is swallowed, leaving licenseKey null so
					// nothing is saved.
					licenseKey = LicenseStore.GetSavedKey(32, type, ref status);
				}
				catch (Exception) {}
				if(licenseKey != null)
				{
					context.SetSavedLicenseKey(type, licenseKey);
				}
			}
			return new LicenseKey(null);
		}

	}
}
