/*
 * Licenses the Filemailer component. At run time a key saved in the LicenseContext gets a
 * string-table suffix, is encoded into a LicenseInfo and is copied to the instance's
 * RuntimeLicense. Otherwise a key stored under identifier 41 is written into the context, and an
 * empty LicenseInfo is returned.
 */
namespace nsoftware.BribeNex {
using System;
using System.ComponentModel;

internal sealed class FilemailerExtraValues : LicenseProvider 
{
   [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override License GetLicense(LicenseContext context, Type type, Object instance, Boolean allowExceptions)
   {
      Int32 k=0;
      FileTransfer.LicenseInfo j=null;
      String v;
      Filemailer q;
      // A null context yields null rather than a license.
      if(context==null)      return null;
      if(context.UsageMode==LicenseUsageMode.Runtime)
      {
         v=context.GetSavedLicenseKey(type, null);
         if(v!=null) 
         {
            j = new FileTransfer.LicenseInfo(System.Text.Encoding.Default.GetBytes(v + StringTable.StringTable.GetString(6876)));
            // The instance must be a Filemailer; any other type fails this cast.
            q = (Filemailer)instance;
            q.RuntimeLicense = v;
         }
         if(j!=null)
            return j;
      }
      if(j==null) 
      {
         v=null;
         try 
         {
            // Any lookup exception is swallowed, which leaves v null so nothing is saved.
            v=FileTransfer.LicenseKeyLookup.GetSavedKey(41, type, ref k);
         }
         catch(Exception) 
            {}
         if(v!=null)
            context.SetSavedLicenseKey(type, v);
      }
      return new FileTransfer.LicenseInfo(null);
   }
        
} /*internal FilemailerExtraValues*/


}
