/*
 * Supplies licenses for Imap: at runtime a key saved in the license context becomes a LicenseKey
 * and is copied to the instance; otherwise a key from LicenseStore is saved into the context and
 * an empty LicenseKey is returned.
 */
using System;
using System.ComponentModel;
using System.Text;
using FileTransfer;

namespace nsoftware.BribeNex
{
	internal sealed class ImapExtraValues : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			int status = 0;
			LicenseKey license = null;
			if (null == context)
			{
				return null;
			}
			if (context.UsageMode==LicenseUsageMode.Runtime)
			{
				var savedKey = context.GetSavedLicenseKey(type,null);
				if (savedKey != null)
				{
					license = new LicenseKey(Encoding.Default.GetBytes(savedKey + StringTable.StringTable.Get(6876)));
					((Imap)instance).RuntimeLicense = savedKey;
				}
				if (license != null)
				{
					return license;
				}
			}
			if (license == null)
			{
				string lname = null;
				try
				{
					// Lookup failures are swallowed, leaving lname null so nothing is saved.
					lname = LicenseStore.GetSavedKey(31, type, ref status);
				}
				catch (Exception)
				{
				}
				if (lname != null)
				{
					context.SetSavedLicenseKey(type, lname);
				}
			}
			return new LicenseKey(null);
		}
	}
}
