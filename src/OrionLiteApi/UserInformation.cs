/*
 * Keeps one shared, mutable set of per-user values, reached through the static Instance property,
 * which builds the object on the first read and returns that same object afterwards. Every member
 * is a plain store: properties pass straight through to private backing fields, and the rest are
 * public fields. Nothing is validated, converted or announced on change, so whatever one caller
 * writes is exactly what every other caller later reads. The only order needed is to go through
 * Instance first. Each member holds its type's runtime default until some caller assigns it.
 */
namespace OrionLiteApi
{
    /// <summary>
    /// With no access modifier the class is internal, so only this assembly can reach it, and the
    /// private constructor leaves Instance as the only way to get an object.
    /// </summary>
    class UserInformation
    {
        /// <summary>
        /// Null until Instance is first read; from then on it holds the one object all callers
        /// share.
        /// </summary>
        private static UserInformation instance;

        internal static UserInformation Instance
        {
            // NoInlining keeps this accessor, and every other accessor marked the same way in this
            // class, as a real call instead of letting the JIT fold it into the caller.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The null check makes creation lazy: the first read builds the object, and later
                // reads skip this branch and get the same reference back.
                if (instance == null)
                {
                    instance = new UserInformation();
                }

                return instance;
            }
        }

        /// <summary>
        /// Being private, this constructor can only run from inside the class, which here means
        /// from the Instance getter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private UserInformation()
        {
        }

        private string batchFilePath;

        /// <summary>
        /// DefaultValue only records metadata for designers and serializers and does not assign the
        /// field, so BatchFilePath reads null, not an empty string, until it is set.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string BatchFilePath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return batchFilePath; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { batchFilePath = value; }
        }

        private string currentClientCode;

        [System.ComponentModel.DefaultValue("")] 
        public string CurrentClientCode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return currentClientCode; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { currentClientCode = value; }
        }

        /// <summary>
        /// ExchangeRights is a bare public field, so it starts at 0 from the runtime whatever the
        /// attribute says, and writes to it go through no accessor.
        /// </summary>
        [System.ComponentModel.DefaultValue("0")]
        public int ExchangeRights;

        [System.ComponentModel.DefaultValue("")]
        public string EmailIdOrMobile;

        /// <summary>
        /// FirstTimeLogin, like PwdExpired further down, is a plain field that starts false.
        /// </summary>
        public bool FirstTimeLogin;

        /// <summary>
        /// IPAddress and MacAddress store any string as given, with no format check.
        /// </summary>
        private string ipAddress;

        public string IPAddress
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ipAddress; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { ipAddress = value; }
        }

        private string macAddress;

        public string MacAddress
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return macAddress; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { macAddress = value; }
        }

        /// <summary>
        /// Kept as text: the class neither parses nor formats it, so its shape is whatever the
        /// writer supplied.
        /// </summary>
        private string lastLogonDateTime;

        public string LastLogonDateTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return lastLogonDateTime; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { lastLogonDateTime = value; }
        }

        private string proxyAddress;

        public string ProxyAddress
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return proxyAddress; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { proxyAddress = value; }
        }

        private string proxyPwd;

        public string ProxyPwd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return proxyPwd; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { proxyPwd = value; }
        }

        private string proxyUserId;

        public string ProxyUserId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return proxyUserId; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { proxyUserId = value; }
        }

        public bool PwdExpired;

        /// <summary>
        /// As a short, the value must fit between -32768 and 32767, and it starts at 0.
        /// </summary>
        private short pwdValidityDays;

        public short PwdValidityDays
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return pwdValidityDays; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { pwdValidityDays = value; }
        }
 
        /// <summary>
        /// SessionNo, like ExchangeRights, is a public field that starts at 0 regardless of the
        /// attribute.
        /// </summary>
        [System.ComponentModel.DefaultValue("0")]        
        public int SessionNo;

        private string userId;

        [System.ComponentModel.DefaultValue("")]
        public string UserId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return userId; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { userId = value; }
        }
 
        /// <summary>
        /// Until assigned, this holds the enum value whose underlying number is 0.
        /// </summary>
        private APILibrary.tyeRoleType userRole;

        public APILibrary.tyeRoleType UserRole
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return userRole; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { userRole = value; }
        }

        private int maxScripCount;

        /// <summary>
        /// The 500 is metadata only: the backing field starts at 0, so code that reads
        /// MaxScripCount before anything assigns it gets 0, not 500.
        /// </summary>
        [System.ComponentModel.DefaultValue(500)]
        public int MaxScripCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return maxScripCount; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { maxScripCount = value; }
        }

        private int sleepBetweenOrders;

        /// <summary>
        /// Likewise the 150 is not applied, so SleepBetweenOrders reads 0 until a caller sets it.
        /// </summary>
        [System.ComponentModel.DefaultValue(150)]
        public int SleepBetweenOrders
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return sleepBetweenOrders; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { sleepBetweenOrders = value; }
        }

        private int serverAvailableVersion;

        /// <summary>
        /// Here the attribute and the real starting value agree, since the int field already begins
        /// at 0.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public int ServerAvailableVersion
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return serverAvailableVersion; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { serverAvailableVersion = value; }
        }

        private bool isTGSValid;

        /// <summary>
        /// The attribute matches the runtime default, so IsTGSValid starts false either way.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool IsTGSValid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return isTGSValid; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { isTGSValid = value; }
        }

        private bool isBCastFensatix;

        /// <summary>
        /// This property has no DefaultValue attribute, and like every bool member here it starts
        /// false.
        /// </summary>
        public bool IsBCastFensatix
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return isBCastFensatix; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { isBCastFensatix = value; }
        }
    }
}
