using System;
using System.IO;
using System.Net;
using Fensatix.QuickClient.Common;
using Fensatix.QuickClient.Data;
using Fensatix.QuickClient.Services;

namespace Fensatix.QuickClient.Sockets
{
    /// <summary>
    /// Fetches intraday tick and open-interest history from the history server with an HTTP GET
    /// (http://ip:port/intraday or /oi, with exchange and scrip in the query) and hands the parsed
    /// packet to the handler.
    /// </summary>
    public class HttpConnection
    {
        private MDHandler handler;
        private Configuration _config;

        public HttpConnection(MDHandler mdHandler, Configuration config)
        {
            handler = mdHandler;
            _config = config;
        }

        public void GetIntraDayHistory(string ip, int port, int exchange, string scripCode)
        {
            string response = Get(ip, port, "intraday", exchange, scripCode);
            if (response != null)
                Deliver(PacketBuilder.BuildForTickCache(response), exchange, scripCode);
        }

        public void GetOIHistory(string ip, int port, int exchange, string scripCode)
        {
            string response = Get(ip, port, "oi", exchange, scripCode);
            if (response != null)
                Deliver(PacketBuilder.BuildForOICache(response), exchange, scripCode);
        }

        private void Deliver(Packet packet, int exchange, string scripCode)
        {
            packet.Exchange = exchange;
            packet.ScripCode = scripCode;
            handler.OnPacketArrived(packet);
        }

        private string Get(string ip, int port, string path, int exchange, string scripCode)
        {
            try
            {
                string url = "http://" + ip + ":" + port + "/" + path + "?exchange=" + exchange + "&scrip=" + Uri.EscapeDataString(scripCode);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = _config.RECEIVE_TIMEOUT;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                Common.Util.AddtoLogFile(ex.Message, "HttpConnection." + path);
                return null;
            }
        }
    }
}
