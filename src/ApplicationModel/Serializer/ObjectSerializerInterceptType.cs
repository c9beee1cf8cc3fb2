/*
 * Overrides the connection intercept's sequencer factory so each call returns a new
 * NetworkPacketSequencer whose length field is configured by the SetLengthField call below.
 */
using System.Runtime.CompilerServices;
using CoreFrameworkLibrary.Networking;

namespace ApplicationModel.Serializer
{
    public class ObjectSerializerInterceptType : ConnectionIntercept
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override NetworkPacketSequencer GetPacketSequencer()
        {
            NetworkPacketSequencer NetPacket = new NetworkPacketSequencer(); ;
            NetPacket.SetLengthField(4, 0, false, 0);
            return NetPacket;
        }
    }
}
