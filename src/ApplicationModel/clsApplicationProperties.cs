/*
 * Plain settings holder with no validation. ApplicationShellModel.SetProperties copies its TCP
 * address and port and its multicast address and port into the component manager's properties.
 */
using System.Runtime.CompilerServices;
namespace ApplicationModel
{
    public class clsApplicationProperties
    {
        public int ServerPortForTCP { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string ServerIPForTCP { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public string MultiCastAddress { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        /// <summary>
        /// MultiCastPort becomes the manager's ServicePort.
        /// </summary>
        public int MultiCastPort { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
