// Stand-in for the broker's interactive server, which can't be had: a TCP server on 127.0.0.1 that
// speaks the framing of src/OrionLiteApi (a 45-byte APILibrary.TMessageHeader whose MessageLength
// counts the whole packet; the body AES-encrypted with APILibrary.Utils when ChannelId is 1) and
// hands every request to the Broker, which answers it from its data and the orders it keeps.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using APILibrary;

namespace InteractiveServer
{
    public class InteractiveServer : IDisposable
    {
        private static readonly int HeaderSize = Marshal.SizeOf(typeof(TMessageHeader));
        private readonly Broker _broker;
        private readonly List<TcpClient> _clients = new List<TcpClient>();
        private TcpListener _listener;
        private volatile bool _running;

        public int Port { get; private set; }

        /// <summary>
        /// dataFile: the users, clients, participants and holdings (see InteractiveServer.txt);
        /// scripMaster: the password zip of the scrip master the clients load (ScripMaster.zip).
        /// </summary>
        public InteractiveServer(string dataFile, string scripMaster)
        {
            _broker = new Broker(dataFile, scripMaster);
        }

        /// <summary>Listens on 127.0.0.1; a port of 0 takes a free one (see Port).</summary>
        public void Start(int port)
        {
            _running = true;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _running = false;
            _listener?.Stop();
            lock (_clients)
                foreach (TcpClient client in _clients)
                    client.Close();
        }

        private void Accept()
        {
            while (_running)
            {
                TcpClient client;
                try { client = _listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                lock (_clients)
                    _clients.Add(client);
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            Session session = new Session(client.GetStream());
            try
            {
                byte[] header = new byte[HeaderSize];
                while (_running && ReadFully(session.Stream, header, 0, HeaderSize))
                {
                    int length = BitConverter.ToInt32(header, 2);
                    if (length < HeaderSize)
                        break;
                    byte[] packet = new byte[length];
                    Array.Copy(header, packet, HeaderSize);
                    if (!ReadFully(session.Stream, packet, HeaderSize, length - HeaderSize))
                        break;
                    _broker.Handle(session, Utils.Decrypt(packet));
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                client.Close();
                lock (_clients)
                    _clients.Remove(client);
            }
        }

        private static bool ReadFully(Stream stream, byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int read = stream.Read(buffer, offset, count);
                if (read <= 0)
                    return false;
                offset += read;
                count -= read;
            }
            return true;
        }
    }

    /// <summary>
    /// One client connection: the user logged in on it and the writer of its replies.
    /// </summary>
    public class Session
    {
        public readonly Stream Stream;
        public string UserId;

        public Session(Stream stream)
        {
            Stream = stream;
        }

        /// <summary>
        /// Sends a reply: its first record starts with a TMessageHeader, which is filled in here
        /// (code, total length, error and its text at the end of the packet), then the body is
        /// encrypted as the client's requests are.
        /// </summary>
        public void Send(ushort code, object head, IEnumerable<object> records = null, int errorCode = 0, string errorText = "", byte decimals = 0)
        {
            MemoryStream body = new MemoryStream();
            byte[] first = Utils.StructureToByteArray(head);
            body.Write(first, 0, first.Length);
            if (records != null)
                foreach (object record in records)
                {
                    byte[] bytes = Utils.StructureToByteArray(record);
                    body.Write(bytes, 0, bytes.Length);
                }
            byte[] error = System.Text.Encoding.Default.GetBytes(errorText ?? "");
            body.Write(error, 0, error.Length);
            byte[] packet = body.ToArray();

            TMessageHeader header = Broker.Header(code, UserId, decimals);
            header.MessageLength = packet.Length;
            header.ErrorCode = errorCode;
            header.ErrorMessageLength = error.Length;
            Array.Copy(Utils.StructureToByteArray(header), packet, Marshal.SizeOf(typeof(TMessageHeader)));
            packet = Utils.Encrypt(packet);
            lock (this)
                Stream.Write(packet, 0, packet.Length);
        }
    }
}
