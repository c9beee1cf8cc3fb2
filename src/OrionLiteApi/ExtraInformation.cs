/*
 * Holds two integer expiry values in one shared instance; the Instance getter creates it on first
 * access, and the private constructor stops other code from making another.
 */
using APILibrary;

namespace OrionLiteApi
{
    class ExtraInformation
    {
        private static ExtraInformation _instance;

        internal static ExtraInformation Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ExtraInformation();
                }
                return _instance;
            }
        }

        private ExtraInformation()
        {

        }
        public int NSEFOExpdate { get; set; }
        public int NSECDExpdate { get; set; }
    }
}
