using System;
using System.Linq;
using APILibrary;
using Xunit;

namespace Tests
{
    [Collection("Core")]
    public class APILibraryTests
    {
        public APILibraryTests() { CoreTestSetup.Ensure(); }

        [Fact]
        public void ErrorCodeGivesTheTextOfItsExchange()
        {
            Assert.Equal("The trading system is not available for trading", Utils.GetErrortext(0, 16000));
            Assert.Equal("99999", Utils.GetErrortext(0, 99999));
            // Codes above 100000 are the system's own, whatever the exchange.
            Assert.Equal("Version Mismatch.Kindly Download New Version To Login", Utils.GetErrortext(2, 100003));
            Assert.Equal("Version Mismatch.Kindly Download New Version To Login", Utils.GetErrortext(5, 100003));
            Assert.Equal("16000", Utils.GetErrortext(6, 16000));
        }

        private static byte[] Packet(byte channel, byte[] body)
        {
            TMessageHeader header = APIUtils.GetMessageHeader("C1", 10, new TMessageHeader { ClientId = new char[20] });
            header.ChannelId = channel;
            header.MessageLength = 45 + body.Length;
            return Utils.StructureToByteArray(header).Concat(body).ToArray();
        }

        [Fact]
        public void BodyEncryptionRoundTripsOnChannelOne()
        {
            byte[] body = Enumerable.Range(1, 37).Select(i => (byte)i).ToArray();
            byte[] plain = Packet(1, body);

            byte[] sealedPacket = Utils.Encrypt(plain);
            Assert.NotEqual(body, sealedPacket.Skip(45).Take(body.Length).ToArray());
            Assert.Equal(sealedPacket.Length, APIUtils.GetMessageLength(ref sealedPacket));

            byte[] opened = Utils.Decrypt(sealedPacket);
            Assert.Equal(plain, opened);

            byte[] other = Packet(0, body);
            Assert.Same(other, Utils.Encrypt(other));
        }

        private class Handler : APIMessageHandlerItem
        {
            public object Seen;
            public Handler(ushort code) : base(code) { }
            public override void Execute(object Data, object[] Params = null)
            {
                if (Data == null) throw new ArgumentNullException("Data");
                Seen = Data;
            }
        }

        [Fact]
        public void MessageCodeReachesItsHandler()
        {
            var dispatch = new APIMessageHandler();
            var orders = new Handler(19);
            var trades = new Handler(20);
            Assert.Same(orders, dispatch.RegisterHandler(orders));
            dispatch.RegisterHandler(trades);
            Assert.Null(dispatch.RegisterHandler(new Handler(19)));

            byte[] data = { 1, 2 };
            Assert.True(dispatch.ExecuteHandler(APIUtils.GetCounterMessageCode(10), data));
            Assert.Same(data, orders.Seen);
            Assert.Null(trades.Seen);
            Assert.False(dispatch.ExecuteHandler(99, data));

            Assert.False(dispatch.ExecuteHandler(20, null));
            Assert.Equal(1u, dispatch.MessagesHandled);
            Assert.Equal(1u, dispatch.MessagesFailed);
        }

        [Fact]
        public void InterceptRefusesToWriteAPacketWithoutLength()
        {
            var intercept = new APICommonIntercept();
            byte[] good = Packet(0, new byte[3]);
            uint size;
            Assert.Same(good, intercept.ProcessWrite(good, (uint)good.Length, out size));

            byte[] empty = Packet(0, new byte[3]);
            APIUtils.SetMessageLength(0, ref empty);
            Assert.ThrowsAny<Exception>(() => intercept.ProcessWrite(empty, (uint)empty.Length, out size));
        }
    }
}
