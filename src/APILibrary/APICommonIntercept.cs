/*
 * Intercepts outgoing API packets on a connection: it turns on packet sequencing with a
 * length-field setup and checks each write's header, refusing any packet whose header says its
 * length is zero before the base class sends it.
 */
using System;
using CoreFrameworkLibrary.Interfaces;
using CoreFrameworkLibrary.Networking;
using CoreFrameworkLibrary;
namespace APILibrary
{
    public class APICommonIntercept : ConnectionIntercept
    {
        protected override NetworkPacketSequencer GetPacketSequencer()
        {
            NetworkPacketSequencer pickts = new NetworkPacketSequencer();
            // APIUtils keeps the message length as a four-byte Int32 at offset 2 of the header, so
            // these arguments must follow any change to that layout.
            pickts.SetLengthField(4, 2, false, 0);
            return pickts;
        }
        public APICommonIntercept()
        {
            UsePacketSequencer = true;
            UseInterceptReadAndWrite = true;
        }
        public override byte[] ProcessWrite(byte[] Data, uint SourceSize, out uint OutputSize)
        {
            TMessageHeader messageheader = Utils.ByteToStructure<TMessageHeader>(Data);
            if(messageheader.MessageLength==0)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                Logger.WriteLog(@"OrionLiteApi.ProcessWrite" + st.ToString()  , LogType.Exception);
                throw new Exception(@"OrionLiteApi.ProcessWrite MessageLength is zero in the packet basecode="+messageheader.MessageCode.ToString());
            }
            
            return base.ProcessWrite(Data, SourceSize, out OutputSize);

        }
    }
}
