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
    /// component's events, and a WebDAV PUT and GET move the data of the streams given.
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

        [Fact]
        public void WebdavPutSendsTheUploadStreamAndGetFillsTheDownloadStream()
        {
            FileTransfer.IEngineAccess.licensed = true;
            try
            {
                byte[] put = null;
                var download = new MemoryStream();
                using (var webdav = new Webdav())
                {
                    webdav.Timeout = 10;
                    webdav.SetUploadStream(new MemoryStream(Encoding.ASCII.GetBytes("qty=5")));
                    webdav.SetDownloadStream(download);
                    OneRequest(webdav.PutResource, "", body => put = body);
                    OneRequest(webdav.GetResource, "hello", body => { });
                }
                Assert.Equal("qty=5", Encoding.ASCII.GetString(put));
                Assert.Equal("hello", Encoding.ASCII.GetString(download.ToArray()));
            }
            finally
            {
                FileTransfer.IEngineAccess.licensed = false;
            }
        }

        /// <summary>
        /// Runs one request against a server on 127.0.0.1 that hands on the request's body and
        /// answers 200 with the given body.
        /// </summary>
        private static void OneRequest(Action<string> send, string reply, Action<byte[]> seen)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var server = new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    var head = new StringBuilder();
                    while (!head.ToString().EndsWith("\r\n\r\n") && stream.ReadByte() is int b && b >= 0)
                    {
                        head.Append((char) b);
                    }
                    int length = 0;
                    foreach (string line in head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.None))
                    {
                        if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                        {
                            length = int.Parse(line.Substring(15).Trim());
                        }
                    }
                    byte[] body = new byte[length];
                    for (int got = 0, n = 1; got < length && n > 0; got += n)
                    {
                        n = stream.Read(body, got, length - got);
                    }
                    seen(body);
                    byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + reply.Length + "\r\nConnection: close\r\n\r\n" + reply);
                    stream.Write(answer, 0, answer.Length);
                }
            });
            server.Start();
            try
            {
                send("http://127.0.0.1:" + ((IPEndPoint) listener.LocalEndpoint).Port + "/orders.csv");
                Assert.True(server.Join(10000));
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
