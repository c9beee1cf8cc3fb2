using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using nsoftware.BribeNex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The HTTP engine through the Http component, once the engine's licensed state is set by the
    /// test itself: a GET to a server on 127.0.0.1 delivers the status and the body through the
    /// component's events.
    /// </summary>
    [Collection("nsoftware licence state")]
    public class NsoftwareHttpTests
    {
        [Fact]
        public void HttpGetDeliversStatusAndBodyThroughItsEvents()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint) listener.LocalEndpoint).Port;
            string request = null;
            var server = new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    var head = new StringBuilder();
                    while (!head.ToString().EndsWith("\r\n\r\n"))
                    {
                        int b = stream.ReadByte();
                        if (b < 0)
                        {
                            break;
                        }
                        head.Append((char) b);
                    }
                    request = head.ToString();
                    // A chunked body, so the engine has to undo the coding.
                    byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nTransfer-Encoding: chunked\r\nConnection: close\r\n\r\n5\r\nhello\r\n7\r\n, world\r\n0\r\n\r\n");
                    stream.Write(reply, 0, reply.Length);
                }
            });
            server.Start();
            FileTransfer.IEngineAccess.licensed = true;
            try
            {
                int status = 0;
                var body = new MemoryStream();
                using (var http = new Http())
                {
                    http.OnStatus += (s, e) => status = e.StatusCode;
                    http.OnTransfer += (s, e) =>
                    {
                        if (e.Direction == 1)
                        {
                            body.Write(e.TextB, 0, e.TextB.Length);
                        }
                    };
                    http.Timeout = 10;
                    http.Get("http://127.0.0.1:" + port + "/quotes/today.txt");

                    Assert.Equal(200, status);
                    Assert.Equal("hello, world", Encoding.ASCII.GetString(body.ToArray()));
                    Assert.Equal("hello, world", http.TransferredData);
                    Assert.Equal("HTTP/1.1 200 OK", http.StatusLine);
                }
                Assert.True(server.Join(10000));
                Assert.StartsWith("GET /quotes/today.txt HTTP/1.1\r\n", request);
                Assert.Contains("Host: 127.0.0.1:" + port + "\r\n", request);
            }
            finally
            {
                FileTransfer.IEngineAccess.licensed = false;
                listener.Stop();
            }
        }

        [Fact]
        public void EachPostGoesOutWithItsOwnContentTypeNotTheLastReplys()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint) listener.LocalEndpoint).Port;
            var requests = new System.Collections.Generic.List<string>();
            var server = new Thread(() =>
            {
                for (int i = 0; i < 2; i++)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        var head = new StringBuilder();
                        while (!head.ToString().EndsWith("\r\n\r\n") && stream.ReadByte() is int b && b >= 0)
                        {
                            head.Append((char) b);
                        }
                        requests.Add(head.ToString());
                        // The body is "qty=5"; the reply is of another type.
                        stream.Read(new byte[5], 0, 5);
                        byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: 2\r\nConnection: close\r\n\r\n{}");
                        stream.Write(reply, 0, reply.Length);
                    }
                }
            });
            server.Start();
            FileTransfer.IEngineAccess.licensed = true;
            try
            {
                using (var http = new Http())
                {
                    http.Timeout = 10;
                    http.PostData = "qty=5";
                    http.ContentType = "text/csv";
                    http.Post("http://127.0.0.1:" + port + "/orders");
                    http.Post("http://127.0.0.1:" + port + "/orders");
                    Assert.Equal("text/csv", http.ContentType);
                }
                Assert.True(server.Join(10000));
                Assert.Equal(2, requests.Count);
                Assert.All(requests, r => Assert.Contains("Content-Type: text/csv\r\n", r));
            }
            finally
            {
                FileTransfer.IEngineAccess.licensed = false;
                listener.Stop();
            }
        }
    }
}
