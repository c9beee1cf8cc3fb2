// TEMPORARY SHELLS - to be replaced
namespace FileTransfer {
  internal class ByteValueSource {}
  internal class ChunkInfo {}
  internal abstract class CursorBase { public abstract bool MoveNext(); public abstract object Current(); }
  internal class MemoryByteSource {}
  internal class NameFilter {}
  internal class PatternMatcher {}
  internal class TransferProgress {}
}
namespace nsoftware.BribeNex {
}
namespace nsoftware.BribeNex.Bootstrap {
  internal static class RuntimeInitializer { internal static void Initialize() {} }
}
namespace nsoftware.Sys.Internal.Public {
  public struct SecHandle {} public struct SecBuffer {} public struct SecBufferDesc {}
  public struct CERT_CONTEXT {} public struct CRYPT_BLOB {} public struct CERT_PUBLIC_KEY_INFO {}
  public struct CRYPT_ALGORITHM_IDENTIFIER {} public struct CRYPT_VERIFY_MESSAGE_PARA {}
  public struct Qw {} public struct QJ {} public struct QH {} public struct MYFILETIME {} public struct SYSTEMTIME {}
  public struct ip_option_information {} public struct servent {} public struct MY_RASDIALDLG {} public struct RasStats {}
  public enum RASNOTIFICATION {} public enum RASCONNSTATE {} public class RASENTRY {}
  public delegate void RasDialFunc();
  public class WinSSL { public delegate bool StoreEnumCallbackDelegate(); }
  public class NetworkParameters {} public class AdapterInfo {} public class SecurityBase {} public class SspiBase { public virtual void Dispose() {} }
  public class SystemIPHlpAPI {} public class Ws2_32 {}
}
