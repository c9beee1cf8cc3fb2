// Stand-in for Option Brain's advice server, which can't be had: the REST server that the window
// posts to (OptionBrain.APICalling*, base address from the setting OptionBrainApi). It answers
// GetTradeSheetBackProduct (the calls), GetPerformanceSummery (computed from the closed calls),
// GetMarketCommentary and GetCallCommentary (the lines of the call whose id the post names), all
// read from a CSV file. Each answer is a JSON string that holds the rows as a compact JSON array of
// text fields, which is what the window's parser reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace OptionBrainServer
{
    public class AdviceServer : IDisposable
    {
        private readonly List<string[]> _calls = new List<string[]>();
        private readonly List<string[]> _market = new List<string[]>();
        private readonly List<string[]> _comments = new List<string[]>();
        private HttpListener _listener;

        public int Port { get; private set; }

        /// <summary>The base address the window's setting OptionBrainApi names.</summary>
        public string Address { get { return "http://127.0.0.1:" + Port + "/api/"; } }

        /// <summary>
        /// csvPath: lines "call,...", "market,..." and "comment,..." (see OptionBrainCalls.csv);
        /// lines starting with '#' are comments.
        /// </summary>
        public AdviceServer(string csvPath)
        {
            foreach (string line in File.ReadAllLines(csvPath).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")))
            {
                string[] f = line.Split(',');
                List<string[]> list = f[0] == "call" ? _calls : f[0] == "market" ? _market : _comments;
                list.Add(f.Skip(1).ToArray());
            }
        }

        /// <summary>Listens on 127.0.0.1:port; port 0 takes a free port.</summary>
        public void Start(int port)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            _listener = new HttpListener();
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                JArray rows = Answer(context.Request.Url.Segments.Last(), body);
                Console.WriteLine(context.Request.Url.AbsolutePath + " " + body + " -> " + (rows == null ? "not found" : rows.Count + " rows"));
                context.Response.StatusCode = rows == null ? 404 : 200;
                byte[] reply = Encoding.UTF8.GetBytes(rows == null ? "" : JsonConvert.ToString(rows.ToString(Formatting.None)));
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = reply.Length;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        private JArray Answer(string name, string body)
        {
            switch (name)
            {
                case "GetTradeSheetBackProduct":
                    return new JArray(_calls.Select(c => Row(
                        "CallId", c[0], "Time", c[1], "Exch", c[2], "ScripCode", c[3], "ScripName", c[4], "CALLNAME", c[5],
                        "Action", c[6], "Duration", c[7], "StrPrice", c[8], "LOT", c[9], "CMP", c[10], "SL", c[11], "Target", c[12],
                        "Upside", Text(Gain(c[6], Number(c[10]), Number(c[12]))), "Status", c[13], "ExitDateTime", c.Length > 15 ? c[15] : "")));
                case "GetPerformanceSummery":
                    // Each closed call's result in percent of its entry, a sell's counted the other way.
                    var results = _calls.Where(c => c.Length > 14 && c[14].Length > 0).Select(c => Gain(c[6], Number(c[10]), Number(c[14]))).ToList();
                    var profits = results.Where(r => r > 0).ToList();
                    var losses = results.Where(r => r < 0).ToList();
                    return new JArray(Row(
                        "Profit %", Text(results.Count == 0 ? 0 : 100.0 * profits.Count / results.Count),
                        "Loss %", Text(results.Count == 0 ? 0 : 100.0 * losses.Count / results.Count),
                        "AvgProfit %", Text(profits.Count == 0 ? 0 : profits.Average()),
                        "AvgLoss %", Text(losses.Count == 0 ? 0 : -losses.Average())));
                case "GetMarketCommentary":
                    return new JArray(_market.Select((m, i) => Row("Id", (i + 1).ToString(), "Commentary", m[1], "Time", m[0])));
                case "GetCallCommentary":
                    string id = Convert.ToString(JObject.Parse(body)["id"]);
                    return new JArray(_comments.Where(c => c[0] == id).Select(c => Row("Time", c[1], "Status", c[2], "Commentary", c[3])));
            }
            return null;
        }

        private static JObject Row(params string[] pairs)
        {
            var row = new JObject();
            for (int i = 0; i < pairs.Length; i += 2)
                row.Add(pairs[i], pairs[i + 1]);
            return row;
        }

        private static double Number(string text)
        {
            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        private static string Text(double value)
        {
            return value.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>The move from entry to price in percent of the entry, in the call's favour.</summary>
        private static double Gain(string action, double entry, double price)
        {
            return (action == "SELL" ? entry - price : price - entry) * 100 / entry;
        }

        public void Dispose()
        {
            if (_listener != null)
                _listener.Close();
        }
    }
}
