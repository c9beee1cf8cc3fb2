/*
 * License provider for Icmpport. At runtime, a key already saved in the licensing context is
 * wrapped into a license and also copied onto the component instance. Otherwise the key is looked
 * up through FileTransfer.LicenseKeyLookup and stored back into the context for later use.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace nsoftware.BribeNex
{
	internal sealed class IcmpportExtraValues : LicenseProvider
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			if (context == null)
			{
				return null;
			}

			FileTransfer.LicenseInfo license = null;
			if (context.UsageMode == LicenseUsageMode.Runtime)
			{
				string savedKey = context.GetSavedLicenseKey(type, null);
				if (savedKey != null)
				{
					// The payload is the saved key with a string-table suffix appended, turned
					// into bytes with the system default encoding.
					license = new FileTransfer.LicenseInfo(Encoding.Default.GetBytes(savedKey + StringTable.StringTable.GetString(6876)));
					Icmpport component = (Icmpport)instance;
					component.RuntimeLicense = savedKey;
				}
				if (license != null)
				{
					return license;
				}
			}

			int status = 0;
			string key = null;
			// Lookup failures are swallowed, so key stays null and nothing is written back to the
			// context.
			try
			{
				key = FileTransfer.LicenseKeyLookup.GetSavedKey(16, type, ref status);
			}
			catch (Exception)
			{
			}
			if (key != null)
			{
				context.SetSavedLicenseKey(type, key);
			}
			// Reached at design time or when no key was saved; the returned license has a null
			// payload whether or not a key was found.
			return new FileTransfer.LicenseInfo(null);
		}
	}

}
