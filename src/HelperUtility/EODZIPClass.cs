using System;
using Ionic.Zip;

namespace HelperUtility
{
    /// <summary>
    /// The password-protected zips the masters and EOD files arrive in.
    /// </summary>
    internal static class EODZIPClass
    {
        /// <summary>
        /// Extracts every entry of the zip into TargetFolder, overwriting files there. False when
        /// the zip cannot be read or the password does not open it.
        /// </summary>
        internal static bool UnZipFiles(string ZipFile, string TargetFolder, string Password)
        {
            try
            {
                using (ZipFile zip = Ionic.Zip.ZipFile.Read(ZipFile))
                {
                    zip.Password = Password;
                    zip.ExtractAll(TargetFolder, ExtractExistingFileAction.OverwriteSilently);
                }
                return true;
            }
            catch (Exception ex)
            {
                ex.Log();
                return false;
            }
        }
    }
}
