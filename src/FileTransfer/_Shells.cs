// TEMPORARY SHELLS - to be replaced
namespace FileTransfer {
  internal interface IDescriptiveProps {}
  internal class ArticleData {}
  internal class BitWriter {}
  internal class ByteValueSource {}
  internal class ChecksumBase {}
  internal class ChunkInfo {}
  internal abstract class CipherDecryptTransformBase { protected CipherDecryptTransformBase(byte[] iv, int a, int b, System.Security.Cryptography.CipherMode m, System.Security.Cryptography.PaddingMode p) {} protected abstract void DecryptBlock(); }
  internal abstract class CipherTransformBase { protected CipherTransformBase(byte[] iv, int a, int b, System.Security.Cryptography.CipherMode m, System.Security.Cryptography.PaddingMode p) {} protected abstract void EncryptBlock(); }
  internal class ConfigBase : System.ICloneable { public virtual object Clone() { return MemberwiseClone(); } public virtual string Charset2() { return IEngineAccess.EmptyText; } }
  internal class ConfigItem {}
  internal class ConfigReader {}
  internal class ConnectionInfo {}
  internal abstract class CursorBase { public abstract bool MoveNext(); public abstract object Current(); }
  internal class DataSink {}
  internal abstract class DeflateEngineBase { public virtual void Reset() {} public virtual int Write(byte[] b, int o, int c) { return 0; } }
  internal class Endpoint {}
  internal class Envelope {}
  internal abstract class FilterReader { protected FilterReader(StreamWrapper s, bool b) {} public virtual int Read(byte[] b, int o, int c) { return 0; } protected internal virtual void VerifyChecksum() {} }
  internal abstract class FilterWriter { protected FilterWriter(StreamWrapper s) {} public virtual void Write(byte[] b, int o, int c) {} protected internal virtual void WriteHeader() {} protected internal virtual void WriteTrailer() {} }
  internal class Label2 {}
  internal class MemoryByteSource {}
  internal class MetaRecord {}
  internal class NameFilter {}
  internal class ObjectStack {}
  internal class PatternMatcher {}
  internal class ResponseBuffer {}
  internal class RouteNode {}
  internal class RouteSettings {}
  internal class ScopedKey {}
  internal class SettingsProxy {}
  internal class SettingsStore {}
  internal class StoredItem {}
  internal class StreamWriterBase {}
  internal class StringPair {}
  internal abstract class SymmetricCipherBase : System.Security.Cryptography.SymmetricAlgorithm { public virtual void SetKey(byte[] k) { KeyValue = k; } }
  internal class TextEntry {}
  internal class TextNode {}
  internal class TextRecord {}
  internal class TextTriple {}
  internal class TlvBuilder {}
  internal class TokenReader2 {}
  internal class TransferProgress {}
  internal class TriplePart {}
  internal class UserProfile {}
  internal class WrappingEnumerator {}
  internal delegate object ItemWrapper(object o);
}
namespace nsoftware.BribeNex {
  public class ODataEntryLink {}
  public class LDAPReferenceList {}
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
