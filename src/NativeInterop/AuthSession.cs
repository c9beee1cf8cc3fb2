/*
 * Manages one security session's native context and principal lookup, with optional sharing of
 * credential handles across sessions. A caller stores credentials with SetCredentials and then
 * calls AcquireContext or TryProcessMessage. When the static cache is enabled, a session borrows a
 * referenced CachedCredential from the shared CredentialCache; otherwise SspiBase.SecurityAuth
 * fills both handles. Dispose either returns the borrowed reference or destroys both handles, so
 * which path acquired them decides how they are freed. Win32Native sends each native call to
 * kernel32 on Win32NT or coredll on WinCE and throws on any other platform.
 */
using System;
using System.Runtime.InteropServices;
using nsoftware.Sys.Internal.Public;

namespace NativeInterop
{
  internal sealed class AuthSession : SspiBase
  {
    // Security info
    private nsoftware.Sys.Internal.Public.SecHandle m_SecurityContext3_2;
    /// <summary>
    /// Context handle; null means no context yet, and GetPrincipalName and GetUserToken then return
    /// "" and IntPtr.Zero instead of calling native code.
    /// </summary>
    private nsoftware.Sys.Internal.Public.SecHandle m_SecurityContext;
    private string m_sTargetUsername;
    private string m_sDomain;
    private string m_sUsername;
    private string m_sPassword;

    /// <summary>
    /// Static and shared by every session; AcquireContext reads it only while this session's
    /// credential handle is still null.
    /// </summary>
    private static bool s_bSecurityEnabled = false;
    /// <summary>
    /// One cache for the whole process; its methods lock on the cache object, so concurrent
    /// sessions can look up entries.
    /// </summary>
    private static CredentialCache s_oCache = new CredentialCache();
    private static int s_nCacheLifetime = 3600;
    /// <summary>
    /// Non-null only when the credential handle was borrowed from the cache and this session holds
    /// one reference on it; Dispose uses this to choose between releasing the reference and
    /// destroying the handles.
    /// </summary>
    private CachedCredential m_oAuthContext;
    /// <summary>
    /// Package name passed to SecurityAuth and SecurityNegotiateForSocket; IsDefaultServer compares
    /// it with the constructor default to pick how GetPrincipalName queries the name.
    /// </summary>
    private string m_sPackage;

    // P/Invoke declarations to obtain DC Info
    [DllImport("netapi32.dll", CharSet=CharSet.Unicode)] 
    static extern uint DsGetDcName(string sComputerName, string sDomainName,
      IntPtr p_MemberOfDomainGuid, string sAssignedSiteName,
      uint nFlags, out IntPtr p_DomainControllerInfo);

    [DllImport("netapi32.dll", CharSet=CharSet.Unicode)] 
    static extern int NetApiBufferFree(IntPtr p_Buffer);

    /// <summary>
    /// True until SetServerName stores a different value, which switches GetPrincipalName from
    /// QueryNativeUserName to QueryUserName.
    /// </summary>
    public bool IsDefaultServer() { return (m_sPackage == StringTable.StringTable.GetString(314656)); }
    public void SetServerName(string pkg) { m_sPackage = pkg; }

    // Set whether or not to support the Security Credentials Cache
    //
    public static void SetCacheEnabled(bool bSecure) 
    {
      s_bSecurityEnabled = bSecure;
    }

    // Check cache for security
    //
    public static bool IsCacheEnabled() 
    { 
      return s_bSecurityEnabled; 
    }

    // Remove expired entries from the credentials cache
    //
    public static void PurgeCache() 
    {
      // Entries still borrowed by a live session survive this call and become removable once that
      // session is disposed.
      s_oCache.RemoveExpired();
    }

    // Set the lifetime of cache entries (in seconds)
    //
    public static void SetCacheLifetime(int nSeconds) 
    {
      // Stored as given, with no check, so zero or negative values are accepted.
      s_nCacheLifetime = nSeconds;
    }

    // Get the lifetime of cache entries
    //
    public static int GetCacheLifetime() 
    { 
      return s_nCacheLifetime;
    }

    // Security Constructor
    //
    public AuthSession() : base()
    {
	    m_SecurityContext3_2 = null;
	    m_SecurityContext = null;
	    m_sDomain = null;
	    m_sUsername = null;
	    m_sPassword = null;
	    m_sTargetUsername = null;
	    m_oAuthContext = null;
	    m_sPackage = StringTable.StringTable.GetString(314656);

    }

    /// <summary>
    /// Handles borrowed from the cache are owned by the cache entry, so here only the context is
    /// deleted and the credential field is cleared without freeing it;
    /// CachedCredential.FreeCredentials frees it later. Without a cache entry, both handles go to
    /// SecurityAuth_Destroy by reference.
    /// </summary>
    public override void Dispose()
    {
      if (m_oAuthContext != null)
      {
        if (m_SecurityContext != null)
        {
          nsoftware.Sys.Internal.Public.SecurityBase.DeleteSecurityContext(m_SecurityContext);
          m_SecurityContext = null;
        }
        m_oAuthContext.Release();
        m_oAuthContext = null;
        m_SecurityContext3_2 = null;
      }
      else
      {
        SspiBase.SecurityAuth_Destroy(ref m_SecurityContext3_2, ref m_SecurityContext);
      }
    }

    // Setup Security
    //
    public void SetCredentials(string sUsername, string sDomain, string sPassword)
    {
      // Only stores the values; call this before AcquireContext, which uses them both for the
      // cache key and for SecurityAuth.
      m_sDomain = sDomain;
      m_sPassword = sPassword;
      m_sUsername = sUsername;
    }

    // Authorize
    public void AcquireContext(string sTargetUsername, bool bForceNonCached) 
    {
      m_sTargetUsername = sTargetUsername;
      // The cache is consulted only on the first acquisition, while no credential handle exists.
      if (m_SecurityContext3_2 == null)
      {
        if (s_bSecurityEnabled) 
        {
          // The key comes from user, domain and target; String.Format writes a null argument as
          // empty text, so null and "" produce the same key.
          m_oAuthContext = s_oCache.Find(m_sUsername, m_sDomain, m_sTargetUsername);
          if (m_oAuthContext != null) 
          {
            // The reference is taken before the handle is used, so RemoveExpired will not free it
            // while this session holds it.
            m_oAuthContext.AddRef();
            m_SecurityContext3_2 = m_oAuthContext.GetCredentials();
            // An empty SecHandle object makes both fields non-null, so the check below and the one
            // in TryProcessMessage skip SecurityAuth for a cached session.
            m_SecurityContext = new nsoftware.Sys.Internal.Public.SecHandle();
            return;
          }
        }
      }
      // If either handle is missing, SecurityAuth receives both by reference; bForceNonCached is
      // passed through unchanged.
      if ((m_SecurityContext3_2 == null) || (m_SecurityContext == null))
      {
        SspiBase.SecurityAuth(sTargetUsername, m_sPackage, m_sUsername, m_sDomain, m_sPassword, bForceNonCached, ref m_SecurityContext3_2, ref m_SecurityContext);
      }
    }

    // Get Cached Username
    //
    public string GetPrincipalName() 
    {
      if (m_SecurityContext == null)
        return "";
      if (IsDefaultServer()) 
      {
        return (QueryNativeUserName());
      }
      else
      {
        return (QueryUserName());
      }
    }

    // Get Cached Token
    //
    public IntPtr GetUserToken() 
    {
      if (m_SecurityContext == null)
        return (IntPtr.Zero);
      IntPtr native;
      // A nonzero status becomes a SystemException whose message holds the status and the
      // last-error text; on success the token belongs to the caller, who passes it to CloseToken.
      int nStatus = SecurityBase.QuerySecurityContextToken(m_SecurityContext, out native);
      if (nStatus != 0)
      {
        string sMessage = String.Format(StringTable.StringTable.GetString(422188), nStatus, QosNativeMethods.GetLastErrorMessage());
        throw (new SystemException(sMessage));
      }
      return (native);
    }

    // Close Cached Token
    //
    public void CloseToken(IntPtr hToken) 
    {
      // Zero is ignored, so the value from GetUserToken can be passed back unchanged even when no
      // context existed.
      if (hToken == IntPtr.Zero)
        return;
      SecurityBase.CloseHandle(hToken);
    }

    // Negotiate the security context, acquiring it first when needed.
    //
    public bool TryProcessMessage(string sTargetUsername, bool bIsServer, bool bUseSSL, byte[] sParams, out byte[] bReturn) 
    {
      // Assigned first so the out parameter has a value even if acquisition throws.
      bReturn = null;
      if ((m_SecurityContext == null) || (m_SecurityContext3_2 == null))
      {
        // bUseSSL is passed as AcquireContext's bForceNonCached argument.
        AcquireContext(sTargetUsername, bUseSSL);
      }
      return (SecurityNegotiateForSocket(m_sPackage, sTargetUsername, bIsServer, sParams, bUseSSL, ref m_SecurityContext3_2, ref m_SecurityContext, out bReturn));
    }

    public byte[] SignMessage(byte[] bInput) 
    {
      return (SocketDecrypt(bInput, 0));
    }

    public void VerifySignature(byte[] bInput, byte[] bOutput) 
    {
      SocketEncrypt(bInput, 0, bOutput);
    }

    // Get domain controller
    public string GetDomainControllerName(string sDomain)
    {
      // Starts at zero so the finally block frees only a buffer that DsGetDcName actually
      // returned.
      IntPtr p_DomainControllerInfo = IntPtr.Zero;
      try 
      {
        // The first attempt queries for a controller of the given domain. On failure it retries
        // the same domain once, so the controller returned always belongs to that domain.
        uint nStatus = DsGetDcName(null, sDomain, IntPtr.Zero, null, 0x40000000, out p_DomainControllerInfo);
        if (nStatus != 0)
        {
          nStatus = DsGetDcName(null, sDomain, IntPtr.Zero, null, 0x40000000, out p_DomainControllerInfo);
        }
        if (nStatus != 0) 
        {
          // The message is built from the returned status code, not from the thread's last error.
          string sMessage = String.Format(StringTable.StringTable.GetString(422444), nStatus, QosNativeMethods.FormatErrorMessage((int) nStatus));
          throw (new SystemException(sMessage));
        }
        // The name string is copied into managed memory here, before the finally block frees the
        // native buffer.
        DomainControllerInfo oDCInfo = (DomainControllerInfo) Marshal.PtrToStructure(p_DomainControllerInfo, typeof(DomainControllerInfo));
        return (oDCInfo.m_sDomainControllerName);      
      }
      finally 
      {
        if (p_DomainControllerInfo != IntPtr.Zero)
        {
          NetApiBufferFree(p_DomainControllerInfo);
        }
      }
    }

    // Obtain Security context information.
    //
    private unsafe string QueryNativeUserName()
    {
      NativeNamesInfo oSecuritySizes = new NativeNamesInfo(); 

      // Obtain context sizes
      int nStatus = QueryContextAttributes3_2(m_SecurityContext, 13u, ref oSecuritySizes); 

      if (nStatus != 0) 
      {
        string sMessage = String.Format(StringTable.StringTable.GetString(422732), nStatus, QosNativeMethods.FormatErrorMessage(nStatus));
        throw (new SystemException(sMessage));
      }

      try
      {
        // A zero user pointer falls through to return "" once the finally block has run.
        if (oSecuritySizes.m_pUsername != IntPtr.Zero)
        {
          return Marshal.PtrToStringAnsi(oSecuritySizes.m_pUsername);
        }
      }
      finally
      {
        // Free Buffers
        if (oSecuritySizes.m_pUsername != IntPtr.Zero)
        {
          // The finally block also runs after the return above, so both buffers are freed on every
          // path once the query succeeds.
          SecurityBase.FreeContextBuffer(oSecuritySizes.m_pUsername.ToPointer());
        }
        if (oSecuritySizes.m_pDomain != IntPtr.Zero)
        {
          SecurityBase.FreeContextBuffer(oSecuritySizes.m_pDomain.ToPointer());
        }
      }

      return "";
    }

    private unsafe string QueryUserName()
    {
      NamesInfo oSecuritySizes = new NamesInfo(); 

      // Obtain context sizes
      int nStatus = QueryContextAttributes3_2Ex(m_SecurityContext, 1u, ref oSecuritySizes); 

      if (nStatus != 0) 
      {
        string sMessage = String.Format(StringTable.StringTable.GetString(422732), nStatus, QosNativeMethods.FormatErrorMessage(nStatus));
        throw (new SystemException(sMessage));
      }

      try
      {
        if (oSecuritySizes.m_pUsername != IntPtr.Zero)
        {
          return Marshal.PtrToStringAnsi(oSecuritySizes.m_pUsername);
        }
      }
      finally
      {
        // Free Buffers
        if (oSecuritySizes.m_pUsername != IntPtr.Zero)
        {
          SecurityBase.FreeContextBuffer(oSecuritySizes.m_pUsername.ToPointer());
        }
      }

      return "";
    }
  }

  /// <summary>
  /// Holds CachedCredential entries in an ArrayList guarded by lock(this); lookups are linear
  /// scans.
  /// </summary>
  internal sealed class CredentialCache
  {
    private System.Collections.ArrayList m_aEntries = new System.Collections.ArrayList();

    public CachedCredential Find(string sUsername, string sDomain, string sTargetUsername) 
    {
      lock (this) 
      {
        string sUniqueId = CachedCredential.BuildKey(sUsername, sDomain, sTargetUsername);
        foreach (CachedCredential oAuthContext in m_aEntries) 
        {
          // If more than one entry has the same key, the first that is still valid is returned;
          // expired or invalid matches are skipped.
          if ((sUniqueId == oAuthContext.GetKey()) && oAuthContext.IsValid()) 
          {
            return (oAuthContext);
          }
        }
      }
      return null;
    }

    public void RemoveExpired() 
    {
      lock (this) 
      {
        // Walks backwards so that RemoveAt does not shift entries that have not been visited yet.
        for (int i = m_aEntries.Count - 1; i >= 0; i--)
        {
          CachedCredential oAuthContext = (CachedCredential) m_aEntries[i];
          // An entry is dropped only when no session holds a reference, whether or not it has
          // expired. An unexpired entry that nobody uses is also removed.
          if (!oAuthContext.IsReferenced()) 
          {
            m_aEntries.RemoveAt(i);
            // The entry is removed from the list before its handle is freed, so Find cannot return
            // a freed entry.
            oAuthContext.FreeCredentials();
          }
        }
      }
    }
  }

  /// <summary>
  /// One shared credential handle with a lookup key, an optional expiry time and a reference count,
  /// each read or changed under oSync.
  /// </summary>
  internal sealed class CachedCredential
  {
    private string m_sCacheID;
    private System.DateTime m_validUntil;
    private bool m_bHasValidUntil;
    private nsoftware.Sys.Internal.Public.SecHandle m_hCredentials;
    private int m_nRefCount;
    object oSync = new object();

    public string GetKey() 
    {
      return m_sCacheID;
    }

    public nsoftware.Sys.Internal.Public.SecHandle GetCredentials() 
    {
      return m_hCredentials;
    }

    public int AddRef() 
    {
      lock (oSync) 
      {
        // Returns the count after the increment, for example 1 for the first borrowing session.
        return (++m_nRefCount);
      }
    }

    public void Release() 
    {
      lock (oSync) 
      {
        // There is no floor at zero; an extra Release makes the count negative, and IsReferenced
        // then reports false.
        m_nRefCount--;
      }
    }

    public bool IsReferenced() 
    {
      lock (oSync) 
      {
        return (m_nRefCount > 0);
      }
    }

    public bool IsValid() 
    {
      lock (oSync) 
      {
        // An entry with no expiry time counts as invalid, so Find never returns it.
        if (m_bHasValidUntil) 
        {
          // Compared against local time from DateTime.Now.
          return (m_validUntil > System.DateTime.Now);
        }
        else 
        {
          return false;
        }
      }
    }

    public static string BuildKey(string sUsername, string sDomain, string sTargetUsername)
    {
      // The format string comes from the string table and combines all three values into one key
      // that Find compares for exact equality.
      return String.Format(StringTable.StringTable.GetString(422850), sUsername, sDomain, sTargetUsername);
    }

    public void FreeCredentials() 
    {
      lock (oSync) 
      {
        if (m_hCredentials != null)
        {
          // Free Up Credentials.
          SecurityBase.FreeCredentialsHandle(m_hCredentials);
          // Clearing the handle and the expiry flag makes a second call do nothing and makes
          // IsValid return false from now on.
          m_hCredentials = null;
          m_bHasValidUntil = false;
        }
      }
    }
  }

  /// <summary>
  /// Casts a SecBuffer's pvBuffer to a pointer for reading it or freeing it through
  /// FreeContextBuffer.
  /// </summary>
  internal sealed class SecBufferHelper
  {
    internal static unsafe IntPtr GetBufferPointer(SecBuffer oSecurityBuffer)
    {
      return (IntPtr)(void*) oSecurityBuffer.pvBuffer;
    }

    internal static unsafe void FreeBuffer(SecBuffer oSecurityBuffer)
    {
      SecurityBase.FreeContextBuffer((void*) oSecurityBuffer.pvBuffer);
    }
  }

  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  internal sealed class Win32Native
  {
    /// <summary>
    /// Thirteen names, with "Reserved" at index 0 and the rest read from the string table when the
    /// type is first used.
    /// </summary>
    private static string[] s_aNames = 
      {"Reserved",
      StringTable.StringTable.GetString(423868),
      StringTable.StringTable.GetString(423878),
      StringTable.StringTable.GetString(423888),
      StringTable.StringTable.GetString(423898),
      StringTable.StringTable.GetString(423908),
      StringTable.StringTable.GetString(423918),
      StringTable.StringTable.GetString(423928),
      StringTable.StringTable.GetString(423938),
      StringTable.StringTable.GetString(423948),
      StringTable.StringTable.GetString(423958),
      StringTable.StringTable.GetString(423968),
      StringTable.StringTable.GetString(423978)};

    /// <summary>
    /// Each native function is imported twice, from kernel32 and from coredll, and a wrapper below
    /// picks one by Environment.OSVersion.Platform.
    /// </summary>
    [DllImport("kernel32.dll")]
    private static extern unsafe int RtlMoveMemory(byte *pvDestination, byte* pvSource, int cbCopy);
    [DllImport("kernel32.dll", EntryPoint = "FileTimeToLocalFileTime")]
    private static extern unsafe bool FileTimeToLocalFileTimeNT(MYFILETIME *lpFileTime, MYFILETIME *lpLocalFileTime);
    [DllImport("coredll.dll", EntryPoint = "FileTimeToLocalFileTime")]
    private static extern unsafe bool FileTimeToLocalFileTimeCE(MYFILETIME* lpFileTime, MYFILETIME* lpLocalFileTime);
    [DllImport("kernel32.dll", EntryPoint = "FileTimeToSystemTime")]
    private static extern unsafe bool FileTimeToSystemTimeNT(MYFILETIME *lpFileTime, SYSTEMTIME *lpSystemTime);
    [DllImport("coredll.dll", EntryPoint = "FileTimeToSystemTime")]
    private static extern unsafe bool FileTimeToSystemTimeCE(MYFILETIME* lpFileTime, SYSTEMTIME* lpSystemTime);
    [DllImport("kernel32.dll", EntryPoint = "GetSystemTime")]
    private static extern bool GetSystemTimeNT(ref SYSTEMTIME lpSystemTime);
    [DllImport("coredll.dll", EntryPoint = "GetSystemTime")]
    private static extern bool GetSystemTimeCE(ref SYSTEMTIME lpSystemTime);
    [DllImport("kernel32.dll", EntryPoint = "SystemTimeToFileTime")]
    private static extern bool SystemTimeToFileTimeNT(ref SYSTEMTIME lpSystemTime, ref MYFILETIME lpFileTime);
    [DllImport("coredll.dll", EntryPoint = "SystemTimeToFileTime")]
    private static extern bool SystemTimeToFileTimeCE(ref SYSTEMTIME lpSystemTime, ref MYFILETIME lpFileTime);
    [DllImport("kernel32.dll", EntryPoint = "GetLastError")]
    private static extern int GetLastErrorNT();
    [DllImport("coredll.dll", EntryPoint = "GetLastError")]
    private static extern int GetLastErrorCE();
    [DllImport("kernel32.dll", EntryPoint = "FormatMessage", CharSet = CharSet.Auto)]
    private static extern int FormatMessageNT(Int32 dwFlags, IntPtr lpSource, int dwMessageId, int dwLanguageId, ref string lpBuffer, int nSize, IntPtr Arguments);
    [DllImport("coredll.dll", EntryPoint = "FormatMessage", CharSet = CharSet.Auto)]
    private static extern int FormatMessageCE(Int32 dwFlags, IntPtr lpSource, int dwMessageId, int dwLanguageId, ref string lpBuffer, int nSize, IntPtr Arguments);

    internal static unsafe int CopyMemory(byte* pvDestination, byte* pvSource, int cbCopy)
    {
      // On Win32NT the copy goes to RtlMoveMemory; on WinCE it copies byte by byte from the lowest
      // address upward and returns 0.
      if (Environment.OSVersion.Platform == PlatformID.Win32NT)
        return RtlMoveMemory(pvDestination, pvSource, cbCopy);
      if (Environment.OSVersion.Platform == PlatformID.WinCE) 
      {
        // Copy source array into destination array
        for (int i = 0; i < cbCopy; i++) 
        {
          *(pvDestination + i) = *(pvSource + i);
        }
        return (0);
      }
      // Any platform other than Win32NT or WinCE gets a SystemException that names the OS version;
      // the other wrappers follow the same rule.
      throw new SystemException(String.Format(StringTable.StringTable.GetString(422926), Environment.OSVersion.ToString()));
    }

    internal static unsafe bool FileTimeToLocal(MYFILETIME *lpFileTime, MYFILETIME *lpLocalFileTime)
    {
      if (Environment.OSVersion.Platform == PlatformID.Win32NT)
        return FileTimeToLocalFileTimeNT(lpFileTime, lpLocalFileTime);
      if (Environment.OSVersion.Platform == PlatformID.WinCE)
        return FileTimeToLocalFileTimeCE(lpFileTime, lpLocalFileTime);
      throw new SystemException(String.Format(StringTable.StringTable.GetString(423054), Environment.OSVersion.ToString()));
    }

    internal static unsafe bool FileTimeToSystem(MYFILETIME *lpFileTime, SYSTEMTIME *lpSystemTime)
    {
      if (Environment.OSVersion.Platform == PlatformID.Win32NT)
        return FileTimeToSystemTimeNT(lpFileTime, lpSystemTime);
      if (Environment.OSVersion.Platform == PlatformID.WinCE)
        return FileTimeToSystemTimeCE(lpFileTime, lpSystemTime);
      throw new SystemException(String.Format(StringTable.StringTable.GetString(423202), Environment.OSVersion.ToString()));
    }

    internal static bool ReadSystemTime(ref SYSTEMTIME lpSystemTime)
    {
      if (Environment.OSVersion.Platform == PlatformID.Win32NT)
        return GetSystemTimeNT(ref lpSystemTime);
      if (Environment.OSVersion.Platform == PlatformID.WinCE)
        return GetSystemTimeCE(ref lpSystemTime);
      throw new SystemException(String.Format(StringTable.StringTable.GetString(423344), Environment.OSVersion.ToString()));
    }

    internal static bool ConvertSystemTimeToFileTime(ref SYSTEMTIME lpSystemTime, ref MYFILETIME lpFileTime)
    {
      if (Environment.OSVersion.Platform == PlatformID.Win32NT)
        return SystemTimeToFileTimeNT(ref lpSystemTime, ref lpFileTime);
      if (Environment.OSVersion.Platform == PlatformID.WinCE)
        return SystemTimeToFileTimeCE(ref lpSystemTime, ref lpFileTime);
      throw new SystemException(String.Format(StringTable.StringTable.GetString(423472), Environment.OSVersion.ToString()));
    }

    internal static int ReadLastError()
    {
      if (Environment.OSVersion.Platform == PlatformID.Win32NT)
        return GetLastErrorNT();
      if (Environment.OSVersion.Platform == PlatformID.WinCE)
        return GetLastErrorCE();
      throw new SystemException(String.Format(StringTable.StringTable.GetString(423614), Environment.OSVersion.ToString()));
    }

    private static int FormatMessage2(Int32 dwFlags, IntPtr lpSource, int dwMessageId, int dwLanguageId, ref string lpBuffer, int nSize, IntPtr Arguments)
    {
      if (Environment.OSVersion.Platform == PlatformID.Win32NT)
        return FormatMessageNT(dwFlags, lpSource, dwMessageId, dwLanguageId, ref lpBuffer, nSize, Arguments);
      if (Environment.OSVersion.Platform == PlatformID.WinCE)
        return FormatMessageCE(dwFlags, lpSource, dwMessageId, dwLanguageId, ref lpBuffer, nSize, Arguments);
      throw new SystemException(String.Format(StringTable.StringTable.GetString(423740), Environment.OSVersion.ToString()));
    }

    internal static string GetLastErrorMessage()
    {
      Int32 dwFlags = 0x1000 | 0x200 | 0x100; // From System | Ignore Inserts | Allocate Buffer
      string strOutput = "";
      // The error code is read through ReadLastError just before formatting; the character count
      // returned is not used, and the text comes back through the ref string.
      int nCharsWritten = FormatMessage2(dwFlags, IntPtr.Zero, ReadLastError(), 0, ref strOutput, 0, IntPtr.Zero);
      return strOutput;
    }
  }
}
