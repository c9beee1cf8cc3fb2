/*
 * Keeps one framed TCP session with the market-data server. Connect opens the socket, starts a
 * background reading thread and sends a login frame. The thread reads frames and routes each by
 * its domain code to the MDHandler. Every frame in either direction is a 255 marker byte, a 16-bit
 * length, then a payload that starts with a 16-bit domain code. BgReceive and DropAndClose share
 * the Connected flag and tcpClient, and a successful login is reported only when the server's
 * reply frame arrives. Failures are logged and turned into OnError or OnDisconnect events instead
 * of being thrown.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.Text;
using System.Threading;
using Fensatix.QuickClient.Data;
using Fensatix.QuickClient.Services;
using System.Net.NetworkInformation;
using Fensatix.QuickClient.Common;

namespace Fensatix.QuickClient.Sockets
{
    public class TcpConnection
    {
        private TcpClient tcpClient;
        private MDHandler handler;
        private BinaryReader binaryReader;
        private BinaryWriter binaryWriter;
        private Thread threadReading;
        /// <summary>
        /// Loop condition for BgReceive; clearing it ends the reading thread.
        /// </summary>
        private bool Connected;
        private bool isVersionV2;
        private Configuration _config;

        public TcpConnection(MDHandler mdHandler, Configuration config)
        {
            Connected = false;
            isVersionV2 = false;
            _config = null;
            handler = mdHandler;
            _config = config;
        }

        /// <summary>
        /// The TcpClient constructor connects at once, so a bad address or a refused port lands in
        /// the catch before the thread starts. Connected is set before starting the thread so its
        /// loop does not exit at once. The login frame is sent after the thread starts, so the
        /// reply is there to be read.
        /// </summary>
        public void Connect()
        {
            try
            {
                threadReading = new Thread(new ThreadStart(BgReceive));
                tcpClient = new TcpClient(_config.SERVER_ADDRESS, _config.SERVER_PORT);
                tcpClient.NoDelay = true;
                tcpClient.ReceiveTimeout = _config.RECEIVE_TIMEOUT;
                binaryReader = new BinaryReader(tcpClient.GetStream());
                binaryWriter = new BinaryWriter(tcpClient.GetStream());
                Connected = true;
                threadReading.Name = "TCP Connection Receiving Thread";
                threadReading.Start();
                if (_config.AUTH_ENABLED)
                    AuthenticateWithPassword();
                else if (isVersionV2)
                    AuthenticateNewVersion();
                else Authenticate();
            }
            catch (Exception ex)
            {
                Common.Util.AddtoLogFile(ex.Message, "TcpConnection.Connect");

                // Whatever the exception, the handler always receives UNABLE_TO_CONNECT. These
                // checks only pick the console text; 10061 is the Winsock code for a refused
                // connection.
                SocketException socketException = ex as SocketException;
                if (socketException == null)
                {
                    socketException = ex.InnerException as SocketException;
                }
                else if (socketException.ErrorCode == 10061)
                {
                    Console.WriteLine("Unable to Connect to the Server Machine. Please Check Server Address and Port Number.");
                }
                else
                {
                    Console.WriteLine("TCP Connect Failed " + ex.Message);
                }
                EventDetails evt = new EventDetails();
                evt.Code = EventDetails.UNABLE_TO_CONNECT;
                evt.Description = "Unable to Connect to the Server Machine. Please Check Server Address and Port Number.";
                handler.OnError(evt);
            }
        }

        /// <summary>
        /// Has effect only if called before Connect, and only while AUTH_ENABLED is false.
        /// </summary>
        public void EnableNewversionAuthentication()
        {
            isVersionV2 = true;
        }

        /// <summary>
        /// Acts only while tcpClient is non-null, so a second call does nothing and OnDisconnect is
        /// raised once. Closing the client makes a pending read in BgReceive fail, and Connected
        /// false stops its loop.
        /// </summary>
        public void DropAndClose(int errorCode)
        {
            if (tcpClient != null)
            {
                Connected = false;
                threadReading = null;
                tcpClient.Close();
                tcpClient = null;
                EventDetails evt = new EventDetails();
                evt.Code = errorCode;
                evt.Description = "Connection closed.";
                handler.OnDisconnect(evt);
            }
        }

        /// <summary>
        /// Each pass skips bytes up to a 255 marker, reads a 16-bit length, fills a buffer of that
        /// length straight from the socket and passes it to ProcessReceivedPacket. The catch below
        /// sorts failures into retry, disconnect or error events.
        /// </summary>
        private void BgReceive()
        {
            try
            {
                while (Connected)
                {
                    try
                    {
                        int recByteLen = 0,
                            totRecByteLen = 0,
                            theByte = binaryReader.ReadByte();
                        {
                            // Any other byte is dropped, so the reader falls back into step at the
                            // next marker.
                            if (theByte == 255)
                            {
                                // Payload length counted after the marker and length fields, for
                                // example 6 for the "abc" login frame traced at Authenticate.
                                int packetLen = binaryReader.ReadInt16();

                                byte[] buffer = new byte[packetLen];

                                recByteLen = totRecByteLen = tcpClient.Client.Receive(buffer, recByteLen,
                                    buffer.Length, SocketFlags.None);

                                // One Receive may return fewer bytes than asked. Reading goes on
                                // at offset totRecByteLen until the buffer is full, or until a
                                // Receive returns 0, meaning the peer closed. For example,
                                // packetLen 100 with reads of 60 and 40 gives totals 60, then 100.
                                while (totRecByteLen < packetLen && recByteLen > 0)
                                {
                                    recByteLen = tcpClient.Client.Receive(buffer, totRecByteLen,
                                        buffer.Length - totRecByteLen, SocketFlags.None);
                                    totRecByteLen = totRecByteLen + recByteLen;
                                }
                                // A failure while decoding or handling one frame is logged and
                                // leaves the connection open.
                                try
                                {
                                    ProcessReceivedPacket(buffer);
                                }
                                catch (Exception e)
                                {
                                    Common.Util.AddtoLogFile(e.Message, "TcpConnection.BgReceive 1");
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Raised when the thread is aborted; the thread ends with no event.
                        if (e is ThreadAbortException)
                        {
                            return;
                        }
                        // ReadByte at end of stream means the server closed the connection.
                        if (e is EndOfStreamException)
                        {
                            DropAndClose(EventDetails.EXTERNAL_DISCONNECTION);
                            return;
                        }
                        var ioException = e as IOException;
                        if (ioException != null)
                        {
                            // An IOException from the network stream normally wraps the
                            // SocketException whose Winsock code is tested below.
                            var socketException = e.InnerException as SocketException;
                            if (socketException == null)
                            {
                                // With no socket code the cause is unknown, so the loop waits 100
                                // ms and tries again.
                                Thread.Sleep(100);
                            }
                            // 10035 (would block) waits and retries. 10060 (a read timed out after
                            // RECEIVE_TIMEOUT) and 10004 (interrupted call) fall through and retry
                            // at once.
                            if (socketException != null && socketException.ErrorCode == 10035)
                            {
                                Thread.Sleep(100);
                            }
                            // Any other socket code ends the loop. 10054, reset by the peer, is
                            // reported as a disconnection. Other codes go to OnError with the raw
                            // code; tcpClient is then not closed here and OnDisconnect is not
                            // raised.
                            if (socketException != null && socketException.ErrorCode != 10060 && socketException.ErrorCode != 10035 &&
                                socketException.ErrorCode != 10004)
                            {
                                Connected = false;
                                if (socketException.ErrorCode == 10054)
                                {
                                    DropAndClose(EventDetails.EXTERNAL_DISCONNECTION);
                                }
                                else
                                {
                                    Common.Util.AddtoLogFile(e.Message, "TcpConnection.BgReceive 2");

                                    EventDetails evt = new EventDetails();
                                    evt.Code = socketException.ErrorCode;
                                    evt.Description = socketException.Message;
                                    handler.OnError(evt);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Reached only by an exception outside the inner try, so the link is closed as a
                // forced disconnection.
                Common.Util.AddtoLogFile(e.Message, "TcpConnection.BgReceive 3");
                DropAndClose(EventDetails.FORCEFUL_DISCONNECTION);
            }
        }

        // SERVER LOGIN MESSAGE -->
        private void ProcessLogin(BinaryReader reader)
        {
            // Any LOGIN reply counts as success; its fields are read past and not inspected.
            int msgLen = reader.ReadInt16();
            byte byteLen = reader.ReadByte();
            byte[] message = reader.ReadBytes(byteLen);

            handler.OnConnect();
        }

        private void ProcessLogin2(BinaryReader reader)
        {
            int msgLen = reader.ReadInt16();
            byte byteLen = reader.ReadByte();
            byte[] message = reader.ReadBytes(byteLen);

            // The first field of an AUTH_LOGIN reply is a status. 0 leads to OnConnect. Any other
            // value becomes the OnDisconnect Code, with the UTF-8 message as Description.
            if (msgLen == 0)
            {
                handler.OnConnect();
            }
            else
            {
                EventDetails evt = new EventDetails();
                evt.Code = msgLen;
                evt.Description = Encoding.UTF8.GetString(message);
                handler.OnDisconnect(evt);
            }
        }
        
        // MARKETFEED -->
        private void ProcessMarketFeed(BinaryReader reader)
        {
            // BuildForTCP goes on from the reader's position just after the domain code; a null
            // result is dropped.
            Packet packet = PacketBuilder.BuildForTCP(reader);
            if (packet != null)
            {
                handler.OnPacketArrived(packet);
            }
        }

        private void ProcessUnsolicited(BinaryReader reader)
        {
            Packet packet = PacketBuilder.BuildForUnsolicited(reader);
            handler.OnPacketArrived(packet);
        }
        
        private void ProcessMarketDepth(BinaryReader reader)
        {
            Packet packet = PacketBuilder.BuildForTCP(reader);
            if (packet != null)
            {
                handler.OnPacketArrived(packet);
            }
        }

        private void ProcessPacket(BinaryReader reader)
        {
            Packet packet = PacketBuilder.BuildForTCP(reader);
            if (packet != null)
            {
                handler.OnPacketArrived(packet);
            }
        }

        /// <summary>
        /// Wraps the payload and dispatches on its first 16-bit field. QUOTE, MDEPTH, GENERALBCAST
        /// and SESSIONCHANGE all go through PacketBuilder.BuildForTCP, and UNSOLICITED uses its own
        /// builder. Any other domain, such as INDEX or NEWS, is read and ignored.
        /// </summary>
        private void ProcessReceivedPacket(byte[] result)
        {
            MemoryStream streamer = new MemoryStream(result, 0, result.Length);
            BinaryReader reader = new BinaryReader(streamer);

            int domain = reader.ReadInt16();
            switch (domain)
            {
                case Configuration.LOGIN:
                    ProcessLogin(reader);
                    break;
                case Configuration.AUTH_LOGIN:
                    ProcessLogin2(reader);
                    break;
                case Configuration.QUOTE:
                case Configuration.MDEPTH:
                    ProcessMarketFeed(reader);
                    break;
                case Configuration.GENERALBCAST:
                    ProcessMarketDepth(reader);
                    break;
                case Configuration.UNSOLICITED:
                    ProcessUnsolicited(reader);
                    break;
                case Configuration.SESSIONCHANGE:
                    ProcessPacket(reader);
                    break;
            }
        }

        /// <summary>
        /// Sends the bytes exactly as given, adding no marker or length, so a caller needs to build
        /// the frame itself. Nothing is sent while binaryWriter is null, before Connect, and write
        /// errors are logged rather than thrown.
        /// </summary>
        public void Write(byte[] buffer)
        {
            try
            {
                if (binaryWriter != null)
                {
                    binaryWriter.Write(buffer);
                }
            }
            catch (Exception ex)
            {
                Common.Util.AddtoLogFile(ex.Message, "TcpConnection.Write");
            }
        }

        /// <summary>
        /// Sends 255, a ushort length, ushort LOGIN, a byte name length and the ASCII name. The
        /// length counts the domain code, the length byte and the name, hence +3. For USER_NAME
        /// "abc" the bytes are FF 06 00 0B 00 03 61 62 63, with BinaryWriter writing little-endian.
        /// </summary>
        public void Authenticate()
        {
            try
            {
                if (tcpClient.Connected)
                {
                    byte[] userNameBytes = Encoding.ASCII.GetBytes(_config.USER_NAME);
                    // Cast to byte: a name longer than 255 bytes gets a wrapped length prefix,
                    // while all its bytes are still written.
                    byte byteLen = (byte)userNameBytes.Length;
                    ushort msgLen = (ushort)(byteLen + 3);

                    binaryWriter.Write((byte)255);
                    binaryWriter.Write(msgLen);
                    binaryWriter.Write((ushort)Configuration.LOGIN);

                    binaryWriter.Write(byteLen);
                    binaryWriter.Write(userNameBytes);
                }
            }
            catch (Exception ex)
            {
                Common.Util.AddtoLogFile(ex.Message, "TcpConnection.Authenticate");
            }
        }

        /// <summary>
        /// Same frame as Authenticate, except the length goes out as one byte. For "abc" the frame
        /// is FF 06 0B 00 03 61 62 63, one byte shorter.
        /// </summary>
        public void AuthenticateNewVersion()
        {
            try
            {
                if (tcpClient.Connected)
                {
                    byte[] userNameBytes = Encoding.ASCII.GetBytes(_config.USER_NAME);
                    byte byteLen = (byte)userNameBytes.Length;
                    byte msgLen = (byte)(byteLen + 3);

                    binaryWriter.Write((byte)255);
                    binaryWriter.Write(msgLen);
                    binaryWriter.Write((ushort)Configuration.LOGIN);

                    binaryWriter.Write(byteLen);
                    binaryWriter.Write(userNameBytes);
                }
            }
            catch (Exception ex)
            {
                Common.Util.AddtoLogFile(ex.Message, "TcpConnection.AuthenticateNewVersion");
            }
        }

        /// <summary>
        /// Sends USER_NAME and PASSWORD joined by one space as the name field, under AUTH_LOGIN. A
        /// reply with that domain goes through ProcessLogin2 and its status check.
        /// </summary>
        public void AuthenticateWithPassword()
        {
            try
            {
                if (tcpClient.Connected)
                {
                    byte[] userNameBytes = Encoding.ASCII.GetBytes(_config.USER_NAME + " " + _config.PASSWORD);
                    byte byteLen = (byte)userNameBytes.Length;
                    ushort msgLen = (ushort)(byteLen + 3);

                    binaryWriter.Write((byte)255);
                    binaryWriter.Write(msgLen);
                    binaryWriter.Write((ushort)Configuration.AUTH_LOGIN);

                    binaryWriter.Write(byteLen);
                    binaryWriter.Write(userNameBytes);
                }
            }
            catch (Exception ex)
            {
                Common.Util.AddtoLogFile(ex.Message, "TcpConnection.AuthenticateWithPassword");
            }
        }
    }
}
