using System.Net.Sockets;
using System.Text;
using nsoftware.BribeNex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Engines written for the network components, through their components; the engine's
    /// licensed state is set by each test itself.
    /// </summary>
    [Collection("nsoftware licence state")]
    public class NsoftwareEnginesTests
    {
        [Fact]
        public void IpdaemonEchoesALineFromATcpClient()
        {
            FileTransfer.IEngineAccess.licensed = true;
            try
            {
                using (Ipdaemon daemon = new Ipdaemon())
                {
                    daemon.LocalHost = "127.0.0.1";
                    daemon.DefaultEOL = "\r\n";
                    daemon.OnDataIn += (sender, e) => daemon.SendLine(e.ConnectionId, e.Text);
                    daemon.Listening = true;
                    using (TcpClient client = new TcpClient("127.0.0.1", daemon.LocalPort))
                    {
                        NetworkStream stream = client.GetStream();
                        byte[] line = Encoding.ASCII.GetBytes("hello daemon\r\n");
                        stream.Write(line, 0, line.Length);
                        StringBuilder echo = new StringBuilder();
                        for (int i = 0; i < 200 && !echo.ToString().Contains("\r\n"); i++)
                        {
                            daemon.DoEvents();
                            while (stream.DataAvailable)
                            {
                                echo.Append((char)stream.ReadByte());
                            }
                        }
                        Assert.StartsWith("hello daemon\r\n", echo.ToString());
                    }
                    daemon.Shutdown();
                }
            }
            finally
            {
                FileTransfer.IEngineAccess.licensed = false;
            }
        }

        [Fact]
        public void MimeDecodesThePartsItEncoded()
        {
            FileTransfer.IEngineAccess.licensed = true;
            try
            {
                Mime encoder = new Mime();
                foreach (string text in new string[] { "Grüße = 100 %", "second\r\npart" })
                {
                    MIMEPart part = new MIMEPart();
                    part.ContentType = "text/plain";
                    part.DecodedString = text;
                    encoder.Parts.Add(part);
                }
                encoder.EncodeToString();

                Mime decoder = new Mime();
                decoder.MessageHeadersString = encoder.MessageHeadersString;
                decoder.Message = encoder.Message;
                decoder.DecodeFromString();

                Assert.Equal(2, decoder.Parts.Count);
                Assert.Equal("Grüße = 100 %", decoder.Parts[0].DecodedString);
                Assert.Equal("second\r\npart", decoder.Parts[1].DecodedString);
            }
            finally
            {
                FileTransfer.IEngineAccess.licensed = false;
            }
        }
    }
}
