// TEMPORARY SHELLS - to be replaced
namespace FileTransfer {
  internal abstract class CursorBase { public abstract bool MoveNext(); public abstract object Current(); }
}
namespace nsoftware.BribeNex {
}
namespace nsoftware.BribeNex.Bootstrap {
  internal static class RuntimeInitializer { internal static void Initialize() {} }
}
namespace nsoftware.Sys.Internal.Public {
}
