/*
 * Declares an empty internal crypto class hidden from editor browsing.
 */
using System.ComponentModel;

namespace nsoftware.Sys.Internal.Public
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class CSystemCrypto
    {
    }
}
