/*
 * Single shared market-data client that gathers connection settings into a Configuration, opens a
 * TCP connection and optionally a multicast connection, and sends subscription packets. Each
 * subscribe or unsubscribe call first updates KeyManager and then writes a packet built by
 * PacketBuilder. The connections are constructed with this instance, which implements the
 * OnConnect, OnDisconnect, OnError and OnPacketArrived callbacks and relays them to the registered
 * QuickEvent. Call setEventHandler, SetAddress and SetPort before Connect. Call subscription
 * methods only after Connect, because they write to _tcpConnection directly. Scrip and
 * market-depth calls share _mkeyLock, so each KeyManager update stays paired with its packet
 * write.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Fensatix.QuickClient.Common;
using Fensatix.QuickClient.Data;
using System.Linq;
using Fensatix.QuickClient.Sockets;

namespace Fensatix.QuickClient.Services
{
    /// <summary>
    /// Instances come only from GetInstance, because the constructor is private.
    /// </summary>
    public class MarketData : MDHandler, Handler
	{
        static Handler curInstance ;
        /// <summary>
        /// Consumer callback target; Connect refuses to run while this is null, and every callback
        /// dereferences it.
        /// </summary>
        private QuickEvent _qEvent;
        
        private TcpConnection _tcpConnection;
        private MulticastConnection _multicastConnection;
        /// <summary>
        /// Turned on only by SetMulticastDetails; Connect opens a multicast connection only when
        /// this is true.
        /// </summary>
        private bool _multicastEnabled;
        /// <summary>
        /// Set by EnableNewversionAuthentication and applied to the TCP connection before it
        /// connects.
        /// </summary>
        private bool _enableMulticastNewVersion;
        private Configuration _configuration;

        /// <summary>
        /// Held while a KeyManager change and its matching packet write happen together, so
        /// concurrent calls cannot interleave them.
        /// </summary>
        private readonly object _mkeyLock;
        /// <summary>
        /// Created at the end of Connect, so the history requests need a prior Connect.
        /// </summary>
        private HttpConnection _httpConnection;
        /// <summary>
        /// Starts with no connections, multicast off and a fresh Configuration that the setters
        /// fill in.
        /// </summary>
        private MarketData()
        {
            _tcpConnection = null;
            _multicastConnection = null;
            _multicastEnabled = false;
            _enableMulticastNewVersion = false;
            _configuration = null;
            _mkeyLock = new object();
            _httpConnection = null;
            _configuration = new Configuration();
        }
		/// <summary>
		/// Creates the instance on first call and returns it afterwards, so settings made through
		/// the setters persist across Connect and Disconnect.
		/// </summary>
		public static Handler GetInstance()
		{
			if(curInstance == null)
            {
                curInstance = new MarketData();
            }
			return curInstance ;
		}

        public void setEventHandler(QuickEvent qEvent)
        {
            _qEvent = qEvent;
        }       
        /// <summary>
        /// Sets both the configuration flag and a static PacketBuilder flag, so the change also
        /// affects packet building.
        /// </summary>
        public void SetAuthenticationEnabled()
        {
            _configuration.AUTH_ENABLED = true;
            PacketBuilder.SetAuthenticationflag(true);
        }
        /// <summary>
        /// Null or empty addresses are rejected; no other format check is made here.
        /// </summary>
        public void SetAddress(string address)
        {
            if (string.IsNullOrEmpty(address))
                throw new Exception(StringResources.err_address_invalid);

            _configuration.SERVER_ADDRESS = address;
        }

        /// <summary>
        /// Zero and negative ports are rejected; no upper bound is checked.
        /// </summary>
        public void SetPort(int port)
        {
            if (port <= 0)
                throw new Exception(StringResources.err_port_invalid);

            _configuration.SERVER_PORT = port;
        }

        /// <summary>
        /// Both arguments are validated before any field changes, so a rejected call leaves earlier
        /// settings intact; a successful call enables multicast for the next Connect.
        /// </summary>
        public void SetMulticastDetails(string mGroup, int mPort)
        {
            if (string.IsNullOrEmpty(mGroup))
                throw new Exception(StringResources.err_multicast_address_invalid);

            if (mPort <= 0)
                throw new Exception(StringResources.err_port_invalid);

            _configuration.MULTICAST_GROUP_ADDRESS = mGroup;
            _configuration.MULTICAST_PORT = mPort;

            _multicastEnabled = true;
        }

        /// <summary>
        /// Stored without validation; null values are kept as given.
        /// </summary>
        public void SetUserCredentials(string username, string password)
        {
            _configuration.USER_NAME = username;
            _configuration.PASSWORD = password;
        }
        public void EnableNewversionAuthentication()
        {
            _enableMulticastNewVersion = true;
        }

        public void SetFlushOldMarketDepthFlag(bool mdflag)
        {
            PacketBuilder.SetFlushOldMarketDepthFlag(mdflag);
        }

        /// <summary>
        /// Validates the handler, address and port, then connects TCP, then multicast, then creates
        /// the HTTP helper. It returns true; failures surface as exceptions. Each call replaces the
        /// stored connection references with new objects.
        /// </summary>
        public bool Connect()
        {
            if (_qEvent == null)
                throw new Exception(StringResources.err_qevent_notfound);

            if (string.IsNullOrEmpty(_configuration.SERVER_ADDRESS))
                throw new Exception(StringResources.err_configure_server_address);

            if (_configuration.SERVER_PORT <= 0)
                throw new Exception(StringResources.err_configure_server_port);


            _tcpConnection = new TcpConnection(this, _configuration);
            // The flag must reach the TCP connection before its Connect call, which is why it is
            // applied here.
            if (_enableMulticastNewVersion)
            {
                _tcpConnection.EnableNewversionAuthentication();
            }
            _tcpConnection.Connect();

            if (_multicastEnabled)
            {
                _multicastConnection = new MulticastConnection(this, _configuration);
                _multicastConnection.Connect();
            }
            // Only constructed, not connected; the history methods pass their own ip and port per
            // request.
            _httpConnection = new HttpConnection(this, _configuration);
            return true;
        }

        /// <summary>
        /// Closes TCP with code 101 and then multicast, nulling each reference, so a repeated call
        /// does nothing. _httpConnection is left as is. Afterwards, subscription methods have no
        /// connection to write to until Connect runs again.
        /// </summary>
        public bool Disconnect()
        {
            if (_tcpConnection != null)
            {
                _tcpConnection.DropAndClose(101);
                _tcpConnection = null;
            }

            if (_multicastConnection != null)
            {
                _multicastConnection.close();
                _multicastConnection = null;
            }
            
            return true;
        }

        /// <summary>
        /// Registers the key before sending, under the lock, so the record and the packet stay
        /// paired.
        /// </summary>
        public bool AddScrip(int exchange, string scripCode)
        {
            lock (_mkeyLock)
            {
                KeyManager.AddScrip(exchange, scripCode);
                byte[] packet = PacketBuilder.BuildForAddScrip(exchange, scripCode);
                _tcpConnection.Write(packet);
            }
            return true;
        }
        public bool AddGainers(int exchange, string scripCode)
        {
            lock (_mkeyLock)
            {
                // The prefixed string is used for both the KeyManager key and the packet.
                // DeleteGainers builds the identical string so the removal matches this entry.
                scripCode = 71 + Constants.DELIMITER + scripCode;
                KeyManager.AddScrip(exchange, scripCode);
                byte[] packet = PacketBuilder.BuildForAddScrip(exchange, scripCode);
                _tcpConnection.Write(packet);
            }
            return true;

        }
        public bool AddLosers(int exchange, string scripCode)
        {
            lock (_mkeyLock)
            {
                // The same pattern with prefix 72; DeleteLosers uses the matching prefix.
                scripCode = 72 + Constants.DELIMITER + scripCode;
                KeyManager.AddScrip(exchange, scripCode);
                byte[] packet = PacketBuilder.BuildForAddScrip(exchange, scripCode);
                _tcpConnection.Write(packet);
            }

            return true;
        }
        public bool AddTopTraded(int exchange, string scripCode)
        {
            lock (_mkeyLock)
            {
                // The same pattern with prefix 73; DeleteTopTraded uses the matching prefix.
                scripCode = 73 + Constants.DELIMITER + scripCode;
                KeyManager.AddScrip(exchange, scripCode);
                byte[] packet = PacketBuilder.BuildForAddScrip(exchange, scripCode);
                _tcpConnection.Write(packet);
            }
            return true;
        }
        /// <summary>
        /// Registers the scrip as spot, which is what isSpotAvailable later checks to turn its
        /// quotes into SpotPacket. The packet sent is an ordinary add-scrip packet.
        /// </summary>
        public bool AddSpotScrip(int exchange, string scripCode)
        {
            lock (_mkeyLock)
            {
                KeyManager.AddSpotScrip(exchange, scripCode);
                byte[] packet = PacketBuilder.BuildForAddScrip(exchange, scripCode);
                _tcpConnection.Write(packet);
            }
            return true;
        }

        /// <summary>
        /// Takes "exchange.scrip" strings, groups them by exchange and sends each group through the
        /// batched overload. For example, {"1.A","2.B","1.C"} gives AddScrip(1,[A,C]) and
        /// AddScrip(2,[B]). It returns false on a null or empty list, or on any entry without a
        /// dot. All parsing finishes before anything is sent.
        /// </summary>
        public bool AddScrip(String[] scripList)
        {
            if (scripList == null || scripList.Count() == 0)
                return false;

            Dictionary<Int16, List<string>> map = new Dictionary<short, List<string>>();

            foreach (string scrip in scripList) {
                // Only the first two parts are used, so "1.A.B" subscribes "A" on exchange 1. A
                // non-numeric exchange makes Int16.Parse throw.
                string[] exchangeAndScrip = scrip.Split('.');
                if (exchangeAndScrip.Count() < 2)
                    return false;

                Int16 exch = Int16.Parse(exchangeAndScrip[0]);

                List<string> scrips;
                if (map.ContainsKey(exch))
                {
                    scrips = map[exch];
                }
                else
                {
                    scrips = new List<string>();
                    map.Add(exch, scrips);
                }
                scrips.Add(exchangeAndScrip[1]);
            }

            foreach (KeyValuePair<Int16, List<string>> pair in map)
            {
                // The Int16 key widens to int, which selects the AddScrip(int, string[]) overload.
                this.AddScrip(pair.Key, pair.Value.ToArray());
            }
            map.Clear();

            return true;
        }

        /// <summary>
        /// Same grouping and validation as the string-list AddScrip, but each group goes to
        /// DeleteScrip(int, string[]), which sends one packet per scrip.
        /// </summary>
        public bool DeleteScrip(string[] scripList)
        {
            if (scripList == null || scripList.Count() == 0)
                return false;

            Dictionary<Int16, List<string>> map = new Dictionary<short, List<string>>();

            foreach (string scrip in scripList)
            {
                string[] exchangeAndScrip = scrip.Split('.');
                if (exchangeAndScrip.Count() < 2)
                    return false;

                Int16 exch = Int16.Parse(exchangeAndScrip[0]);

                List<string> scrips;
                if (map.ContainsKey(exch))
                {
                    scrips = map[exch];
                }
                else
                {
                    scrips = new List<string>();
                    map.Add(exch, scrips);
                }
                scrips.Add(exchangeAndScrip[1]);
            }

            foreach (KeyValuePair<Int16, List<string>> pair in map)
            {
                this.DeleteScrip(pair.Key, pair.Value.ToArray());
            }
            map.Clear();
            return true;
        }
        /// <summary>
        /// Records the whole list in KeyManager first, then sends packets of up to 10 codes with a
        /// 200 ms pause after each, holding the lock throughout. Dividing by 10m keeps the
        /// fraction: 23 codes give ceiling(2.3) = 3 packets of 10, 10 and 3. An empty array gives
        /// zero iterations, so no packet is sent, but KeyManager is still called.
        /// </summary>
        public bool AddScrip(int exchange, string[] scripCode)
		{
            lock (_mkeyLock)
            {
                KeyManager.AddScrip(exchange, scripCode);
                int iterLimit = (int)Math.Ceiling(scripCode.Length / 10m);

                string[] tempScripList = new string[0];
                for (int counter = 1; counter <= iterLimit; counter++)
                {
                    if (counter < iterLimit)
                    {
                        // Take and Skip shrink the remaining array, so the final iteration sends
                        // the remainder of 1 to 10 codes.
                        tempScripList = scripCode.Take(10).ToArray();
                        scripCode = scripCode.Skip(10).ToArray();
                    }
                    else
                    {
                        tempScripList = scripCode;
                    }
                    byte[] packet = PacketBuilder.BuildForAddScrip(exchange, tempScripList);
                    _tcpConnection.Write(packet);
                    Thread.Sleep(200);
                }
            }
			return true ;
		}
		/// <summary>
		/// Registers depth interest in KeyManager, then sends the depth request under the shared
		/// lock.
		/// </summary>
		public bool AddMarketDepth(int exchange, string scripCode)
		{
            lock (_mkeyLock)
            {
                KeyManager.AddMarketDepth(exchange, scripCode);
                byte[] packet = PacketBuilder.BuildForAddMarketDepth(exchange, scripCode);
                _tcpConnection.Write(packet);
            }
			return true ;
		}

        public bool DeleteMarketDepth(int exchange, string scripCode)
        {
            lock (_mkeyLock)
            {
                KeyManager.DeleteMarketDepth(exchange, scripCode);
                byte[] packet = PacketBuilder.BuildForDeleteMarketDepth(exchange, scripCode);
                _tcpConnection.Write(packet);
            }
            return true;
        }

        /// <summary>
        /// Removes the key before sending the delete packet, mirroring AddScrip.
        /// </summary>
        public bool DeleteScrip(int exchange, string scripCode)
		{
            lock (_mkeyLock)
            {
                KeyManager.DeleteScrip(exchange, scripCode);
                byte[] packet = PacketBuilder.BuildForDeleteScrip(exchange, scripCode);
                _tcpConnection.Write(packet);
            }
			return true ;
		}

        public bool DeleteGainers(int exchange, string scripCode)
        {
            lock (_mkeyLock)
            {
                scripCode = 71 + Constants.DELIMITER + scripCode;
                KeyManager.DeleteScrip(exchange, scripCode);
                byte[] packet = PacketBuilder.BuildForDeleteScrip(exchange, scripCode);
                _tcpConnection.Write(packet);
            }
            return true;
        }

        public bool DeleteLosers(int exchange, string scripCode)
        {
            lock (_mkeyLock)
            {
                scripCode = 72 + Constants.DELIMITER + scripCode;
                KeyManager.DeleteScrip(exchange, scripCode);
                byte[] packet = PacketBuilder.BuildForDeleteScrip(exchange, scripCode);
                _tcpConnection.Write(packet);
            }
            return true;
        }

        public bool DeleteTopTraded(int exchange, string scripCode)
        {
            lock (_mkeyLock)
            {
                scripCode = 73 + Constants.DELIMITER + scripCode;
                KeyManager.DeleteScrip(exchange, scripCode);
                byte[] packet = PacketBuilder.BuildForDeleteScrip(exchange, scripCode);
                _tcpConnection.Write(packet);
            }
            return true;
        }

        /// <summary>
        /// Removing the spot registration stops later packets for this scrip from being converted
        /// to SpotPacket; the packet sent is an ordinary delete.
        /// </summary>
        public bool DeleteSpotScrip(int exchange, string scripCode)
        {
            lock (_mkeyLock)
            {
                KeyManager.DeleteSpotScrip(exchange, scripCode);
                byte[] packet = PacketBuilder.BuildForDeleteScrip(exchange, scripCode);
                _tcpConnection.Write(packet);
            }
            return true;
        }
        /// <summary>
        /// Sends one delete per code through the single-scrip overload, each taking the lock
        /// separately, with no batching or pause. A null array throws.
        /// </summary>
        public bool DeleteScrip(int exchange, string[] scripCode)
        {
            foreach (string s in scripCode)
            {
                DeleteScrip(exchange, s);
            }
            return true;
        }

        /// <summary>
        /// The chain methods run without _mkeyLock and sleep 100 ms on the caller's thread after
        /// each write.
        /// </summary>
        public bool AddDerivativeChain(int exchange, string scripCode)
        {
            KeyManager.AddDerivativeChain(exchange, scripCode);
            byte[] packet = PacketBuilder.BuildForAddDerivativeChain(exchange, scripCode);
            _tcpConnection.Write(packet);
            Thread.Sleep(100);
            return true;
        }
        public bool DeleteDerivativeChain(int exchange, string scripCode)
        {
            KeyManager.DeleteDerivativeChain(exchange, scripCode);
            byte[] packet = PacketBuilder.BuildForDeleteDerivativeChain(exchange, scripCode);
            _tcpConnection.Write(packet);
            Thread.Sleep(100);
            return true;
        }

        public bool AddFutureChain(int exchange, string scripCode)
        {
            KeyManager.AddFutureChain(exchange, scripCode);
            byte[] packet = PacketBuilder.BuildForAddFutureChain(exchange, scripCode);
            _tcpConnection.Write(packet);
            Thread.Sleep(100);
            return true;
        }

        public bool AddOptionChain(int exchange, string scripCode)
        {
            KeyManager.AddOptionChain(exchange, scripCode);
            byte[] packet = PacketBuilder.BuildForAddOptionChain(exchange, scripCode);
            _tcpConnection.Write(packet);
            Thread.Sleep(100);
            return true;
        }
        public bool DeleteFutureChain(int exchange, string scripCode)
        {
            KeyManager.DeleteFutureChain(exchange, scripCode);
            byte[] packet = PacketBuilder.BuildForDeleteFutureChain(exchange, scripCode);
            _tcpConnection.Write(packet);
            Thread.Sleep(100);
            return true;
        }

        public bool DeleteOptionChain(int exchange, string scripCode)
        {
            KeyManager.DeleteOptionChain(exchange, scripCode);
            byte[] packet = PacketBuilder.BuildForDeleteOptionChain(exchange, scripCode);
            _tcpConnection.Write(packet);
            Thread.Sleep(100);
            return true;
        }
        
        public void SetExchangeBroadcast(bool enable)
		{
        }

		/// <summary>
		/// A null path leaves logging unchanged. Any other value, including empty, enables logging
		/// and sets both the configuration and the Util log path.
		/// </summary>
		public void SetEnableLogging(string logPath)
		{
			if(logPath != null)
			{
                _configuration.LOG_ENABLED = true;
                _configuration.LOG_PATH = logPath;
				Fensatix.QuickClient.Common.Util.setUtilLogpath(logPath);
			}
		}

		/// <summary>
		/// Requires a prior Connect, since _httpConnection is created there; the target ip and port
		/// come from the arguments.
		/// </summary>
		public void GetIntraDayHistory(string ip, int port, int exchange, string scripCode)
		{
            _httpConnection.GetIntraDayHistory(ip, port, exchange, scripCode);
		}

		public void GetOIHistory(string ip, int port, int exchange, string scripCode)
		{
			_httpConnection.GetOIHistory(ip, port, exchange, scripCode);
		}

		public void OnConnect() {
			_qEvent.OnConnect();
		}

		/// <summary>
		/// Local connections are closed before the consumer is notified, so the consumer sees a
		/// disconnected client and can call Connect again.
		/// </summary>
		public void OnDisconnect(EventDetails details) {
            Disconnect();
			_qEvent.OnDisconnect(details) ;
		}

		/// <summary>
		/// Errors are handled like disconnects: connections close first, then the consumer hears of
		/// it.
		/// </summary>
		public void OnError(EventDetails details) {
            Disconnect();
			_qEvent.OnError(details) ;
		}

        /// <summary>
        /// Null packets are ignored. On exchanges 3 and 6, the listed packet types pass through
        /// unchanged. Other packets for a scrip registered as spot become a SpotPacket carrying
        /// exchange, code, timestamp and, for the six known quote or commodity types, last traded
        /// and close prices. Any other type leaves those prices at their defaults.
        /// KeyManager.SetData always receives the original packet, after dispatch.
        /// </summary>
        public void OnPacketArrived(Packet packet)
		{
            if (packet != null)
            {
                if(packet.Exchange == 6 || packet.Exchange == 3)
                {
                    if (packet is MarketDepthPacket || packet is IndexPacket || packet is BroadcastPacket || packet is DPRPacket || packet is SpreadPacket || packet is DerivativePacket || packet is OpenInterestPacket || packet is QuotePacket42)
                    {
                        _qEvent.OnPacketArrived(packet);
                    }                 
                    else if (isSpotAvailable(packet.Exchange, packet.ScripCode))
                    {
                        SpotPacket spotPacket = new SpotPacket();
                        spotPacket.Exchange = packet.Exchange;
                        spotPacket.ScripCode = packet.ScripCode;
                        spotPacket.Timestamp = packet.Timestamp;
                        if (packet is CommodityPacket)
                        {
                            spotPacket.LastTradedPrice = ((CommodityPacket)packet).LastTradedPrice;
                            spotPacket.ClosePrice = ((CommodityPacket)packet).ClosePrice;
                        }
                        else if (packet is CommodityPacket28)
                        {
                            spotPacket.LastTradedPrice = ((CommodityPacket28)packet).LastTradedPrice;
                            spotPacket.ClosePrice = ((CommodityPacket28)packet).ClosePrice;
                        }
                        else if (packet is QuotePacket37)
                        {
                            spotPacket.LastTradedPrice = ((QuotePacket37)packet).LastTradedPrice;
                            spotPacket.ClosePrice = ((QuotePacket37)packet).ClosePrice;
                        }
                        else if (packet is QuotePacket38)
                        {
                            spotPacket.LastTradedPrice = ((QuotePacket38)packet).LastTradedPrice;
                            spotPacket.ClosePrice = ((QuotePacket38)packet).ClosePrice;
                        }
                        else if (packet is QuotePacket39)
                        {
                            spotPacket.LastTradedPrice = ((QuotePacket39)packet).LastTradedPrice;
                            spotPacket.ClosePrice = ((QuotePacket39)packet).ClosePrice;
                        }
                        else if (packet is QuotePacket27)
                        {
                            spotPacket.LastTradedPrice = ((QuotePacket27)packet).LastTradedPrice;
                            spotPacket.ClosePrice = ((QuotePacket27)packet).ClosePrice;
                        }
                        _qEvent.OnPacketArrived(spotPacket);
                    }
                    else
                    {
                        _qEvent.OnPacketArrived(packet);
                    }
                }
                else
                {
                    _qEvent.OnPacketArrived(packet);
                }

                KeyManager.SetData(packet);
            }
		}

        /// <summary>
        /// Forwards the whole array without spot conversion or null check, then records each
        /// element in KeyManager.
        /// </summary>
        public void OnPacketArrived(Packet[] packet)
		{
            _qEvent.OnPacketArrived(packet);
            foreach (Packet p in packet)
            {
                KeyManager.SetData(p);
            }
		}

        /// <summary>
        /// Reflects AddSpotScrip and DeleteSpotScrip registrations held by KeyManager.
        /// </summary>
        private bool isSpotAvailable(int exchange, string scripCode)
        {
            return KeyManager.IsSpotAvailable(exchange, scripCode);
        }
    }
}
