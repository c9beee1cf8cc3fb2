// Stand-in for the feed cache service, which can't be had: the line service on which the client's
// hub registers its user for the quick feed (Socks.ConnectToIQSCache) before it connects to the
// feed. Every reply is computed from the request line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace FensatixFeedServer
{
    public class CacheService : IDisposable
    {
        private const string Request = "CIIPIPD";
        private readonly Dictionary<string, string> _registered = new Dictionary<string, string>();
        private TcpListener _listener;
        private volatile bool _running;

        public int Port { get; private set; }

        /// <summary>The feed host each registered user ("client|user") was registered for.</summary>
        public IDictionary<string, string> Registered
        {
            get { lock (_registered) return new Dictionary<string, string>(_registered); }
        }

        /// <summary>Listens on 127.0.0.1; a port of 0 takes a free one (see Port).</summary>
        public void Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            _running = true;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _running = false;
            try { _listener.Stop(); } catch { }
        }

        private void Accept()
        {
            while (_running)
            {
                TcpClient client;
                try { client = _listener.AcceptTcpClient(); }
                catch { return; }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// One request line "CIIPIPD|client|user|feed host" a connection. A user is registered for
        /// the feed host and gets "SUCCESS#"; a request without a user can't be written
        /// (ERROR#DNX#0) and one for a host that is no address can't log in to the feed
        /// (ERROR#DNX#1004); errors repeat the request's "CIIPIPD|client|user|" before the code.
        /// </summary>
        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    StreamReader reader = new StreamReader(stream);
                    StreamWriter writer = new StreamWriter(stream);
                    string[] f = (reader.ReadLine() ?? "").Split('|');
                    string reply;
                    IPAddress host;
                    if (f.Length != 4 || f[0] != Request)
                        reply = "ERROR#DNX#0";
                    else if (f[2].Trim().Length == 0)
                        reply = string.Join("|", f, 0, 3) + "|ERROR#DNX#0";
                    else if (!IPAddress.TryParse(f[3].Trim(), out host))
                        reply = string.Join("|", f, 0, 3) + "|ERROR#DNX#1004";
                    else
                    {
                        lock (_registered)
                            _registered[f[1] + "|" + f[2]] = host.ToString();
                        reply = "SUCCESS#";
                    }
                    Console.WriteLine("Feed cache " + string.Join("|", f) + ": " + reply);
                    writer.WriteLine(reply);
                    writer.Flush();
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
