using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
                MIMEPartList copy = (MIMEPartList)decoder.Parts.Clone();
                Assert.True(copy.Remove(copy[1]));
                Assert.Equal(1, copy.Count);
            }
            finally
            {
                FileTransfer.IEngineAccess.licensed = false;
            }
        }

        [Fact]
        public void XmlpLoadsTheDomItSavedWithNonAsciiText()
        {
            FileTransfer.IEngineAccess.licensed = true;
            string saved = Path.GetTempFileName(), again = Path.GetTempFileName();
            try
            {
                Xmlp writer = new Xmlp();
                writer.Input("<a><b>Grüße</b><c>x</c></a>");
                writer.SaveDOM(saved);

                Xmlp reader = new Xmlp();
                reader.LoadDOM(saved);
                reader.SaveDOM(again);
                Assert.Equal(File.ReadAllBytes(saved), File.ReadAllBytes(again));
            }
            finally
            {
                FileTransfer.IEngineAccess.licensed = false;
                File.Delete(saved);
                File.Delete(again);
            }
        }

        [Fact]
        public void NetcodeRoundTripsTwoStringsInEachFormat()
        {
            FileTransfer.IEngineAccess.licensed = true;
            try
            {
                Netcode netcode = new Netcode();
                // The engine's format numbers: base64 1, quoted-printable 2, URL 3, hex 8.
                foreach (int format in new int[] { 1, 2, 3, 8 })
                {
                    foreach (string text in new string[] { "price=101.5 & qty", "qty=5\r\nrate 99%" })
                    {
                        netcode.Format = (NetcodeFormats) format;
                        netcode.DecodedData = text;
                        netcode.Encode();
                        string encoded = netcode.EncodedData;
                        Assert.NotEqual(text, encoded);
                        netcode.ResetData();
                        netcode.EncodedData = encoded;
                        netcode.Decode();
                        Assert.Equal(text, netcode.DecodedData);
                    }
                }
                // Half a hex pair is refused (base64 skips what is not of its alphabet).
                netcode.Format = (NetcodeFormats) 8;
                netcode.EncodedData = "707269636";
                Assert.Throws<BribeNexNetcodeException>(() => netcode.Decode());
            }
            finally
            {
                FileTransfer.IEngineAccess.licensed = false;
            }
        }

        [Fact]
        public void RollingFilesSplitAtTheSizeAndReadBackAsOne()
        {
            string folder = Path.Combine(Path.GetTempPath(), "rolling-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // At most 8 bytes a file: 11 bytes make two parts, the '*' counted in the width.
                string pattern = Path.Combine(folder, "part*??.txt");
                var output = new FileTransfer.RollingFileStream(pattern, 8, false);
                output.Write(Encoding.ASCII.GetBytes("price=101.5"));
                output.CloseInner();
                Assert.Equal(new[] { "part000.txt", "part001.txt" },
                    Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name).ToArray());

                var input = new FileTransfer.RollingFileReader(pattern);
                byte[] buffer = new byte[64];
                int count = input.ReadBlock(buffer, 0, buffer.Length);
                input.CloseInner();
                Assert.Equal("price=101.5", Encoding.ASCII.GetString(buffer, 0, count));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void DownloadItemsWithTheSameGroupAreOneKey()
        {
            var first = new FileTransfer.DownloadItem { Group = new FileTransfer.QualifiedName("trader") };
            var second = new FileTransfer.DownloadItem { Group = new FileTransfer.QualifiedName("TRADER") };
            Assert.Single(new HashSet<FileTransfer.DownloadItem> { first, second });
            Assert.False(new FileTransfer.DownloadItem().Equals(first));
        }

        [Fact]
        public void ByteBufferEndsAStringThatHoldsAZero()
        {
            var buffer = new FileTransfer.ByteBuffer();
            buffer.WriteCString("buy\0sell");
            buffer.WriteCString("next");
            buffer.Position = 0;
            Assert.Equal("buy", buffer.ReadCString());
            Assert.Equal("next", buffer.ReadCString());
        }

        [Fact]
        public void CryptoProvidersBuildEachNameTheyList()
        {
            var framework = new FileTransfer.FrameworkCryptoProvider();
            var own = new FileTransfer.DefaultCryptoProvider();
            foreach (FileTransfer.CryptoProvider provider in new FileTransfer.CryptoProvider[] { framework, own })
            {
                foreach (string name in provider.ListAsymmetricNames()) Assert.NotNull(provider.CreateAsymmetric(name));
                foreach (string name in provider.ListHashNames()) Assert.NotNull(provider.CreateHash(name));
                foreach (string name in provider.ListFallbackHashNames()) Assert.NotNull(provider.CreateFallbackHash(name));
                foreach (string name in provider.ListKeyedHashNames()) Assert.NotNull(provider.CreateKeyedHash(name));
                foreach (string name in provider.ListRandomNames()) Assert.NotNull(provider.CreateRandomGenerator(name));
                foreach (string name in provider.ListSymmetricNames()) Assert.NotNull(provider.CreateSymmetric(name));
            }
        }

        [Fact]
        public void FtpSendsEachTransferItsOwnCommand()
        {
            FileTransfer.IEngineAccess.licensed = true;
            string local = Path.GetTempFileName(), fetched = local + ".in";
            File.WriteAllText(local, "price=101.5");
            var server = new FtpCommandRecorder();
            try
            {
                using (Ftp ftp = new Ftp())
                {
                    ftp.RemoteHost = "127.0.0.1";
                    ftp.RemotePort = server.Port;
                    ftp.Passive = false;
                    ftp.Timeout = 5;
                    ftp.RemoteFile = "quotes.txt";
                    ftp.Logon();
                    ftp.LocalFile = fetched;
                    Assert.Throws<BribeNexFtpException>(() => ftp.Download());
                    ftp.LocalFile = local;
                    Assert.Throws<BribeNexFtpException>(() => ftp.Upload());
                    Assert.Throws<BribeNexFtpException>(() => ftp.Append());
                    Assert.Throws<BribeNexFtpException>(() => ftp.StoreUnique());
                }
                // The stand-in refuses each transfer, so each sent one command for its file's data.
                Assert.Equal(new[] { "RETR", "STOR", "APPE", "STOU" }, server.Refused.ToArray());
            }
            finally
            {
                FileTransfer.IEngineAccess.licensed = false;
                server.Stop();
                File.Delete(local);
                File.Delete(fetched);
            }
        }

        [Fact]
        public void FtpMakesAndRemovesTheDirectoryItIsAskedTo()
        {
            FileTransfer.IEngineAccess.licensed = true;
            var server = new FtpCommandRecorder();
            try
            {
                using (Ftp ftp = new Ftp())
                {
                    ftp.RemoteHost = "127.0.0.1";
                    ftp.RemotePort = server.Port;
                    ftp.Logon();
                    Assert.Throws<BribeNexFtpException>(() => ftp.MakeDirectory("reports"));
                    Assert.Throws<BribeNexFtpException>(() => ftp.RemoveDirectory("reports"));
                }
                Assert.Equal(new[] { "MKD", "RMD" }, server.Refused.ToArray());
            }
            finally
            {
                FileTransfer.IEngineAccess.licensed = false;
                server.Stop();
            }
        }

        /// <summary>
        /// A stand-in FTP server on a free port of this machine: it greets, accepts every command,
        /// and refuses (550) and keeps the command of each line that asks for a file's data or changes a
        /// directory.
        /// </summary>
        private sealed class FtpCommandRecorder
        {
            private readonly TcpListener listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
            public readonly List<string> Refused = new List<string>();
            public int Port;

            public FtpCommandRecorder()
            {
                listener.Start();
                Port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
                new System.Threading.Thread(Serve) { IsBackground = true }.Start();
            }

            private void Serve()
            {
                try
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                        var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                        writer.WriteLine("220 ready");
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // A command's argument follows after a numbered separator text.
                            string word = new[] { "RETR", "STOR", "APPE", "STOU", "MKD", "RMD" }.FirstOrDefault(line.StartsWith);
                            if (word != null)
                            {
                                lock (Refused) Refused.Add(word);
                                writer.WriteLine("550 refused");
                            }
                            else
                            {
                                writer.WriteLine("200 ok");
                            }
                        }
                    }
                }
                catch (IOException) { }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }

            public void Stop()
            {
                listener.Stop();
            }
        }

        [Fact]
        public void HasherDecryptsAZipEntryEncryptedWithAPassword()
        {
            // "price=101.5" stored by Info-ZIP's "zip -0 -P pw": the 12-byte header, then the data.
            byte[] entry = { 0xBF, 0x5B, 0xB8, 0x58, 0xBD, 0xDE, 0x9F, 0x1D, 0x81, 0xCA, 0x33, 0x04,
                0x1A, 0xCF, 0x08, 0x1A, 0xFE, 0x0C, 0x83, 0x21, 0x65, 0xC9, 0xEE };
            var keys = new FileTransfer.Hasher();
            foreach (char c in "pw") keys.Update((byte)c);
            byte[] plain = new byte[entry.Length];
            for (int i = 0; i < entry.Length; i++)
            {
                plain[i] = (byte)(entry[i] ^ keys.NextByte());
                keys.Update(plain[i]);
            }
            Assert.Equal("price=101.5", Encoding.ASCII.GetString(plain, 12, plain.Length - 12));
        }

        [Fact]
        public void SectionStripsOnlyItsOwnNamespaceQualifier()
        {
            // The scanner's frame paths use hidden separators, so the schema name is set directly.
            var section = new FileTransfer.LineGroup();
            typeof(FileTransfer.SectionBase).GetField("name", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(section, "Model");
            Assert.Equal("Order", section.StripNamePrefix("Model.Order"));
            Assert.Equal("Models.Order", section.StripNamePrefix("Models.Order"));
            Assert.Equal("Model", section.StripNamePrefix("Model"));
        }
    }
}
