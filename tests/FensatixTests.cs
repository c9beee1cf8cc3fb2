using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Fensatix.QuickClient.Data;
using Fensatix.QuickClient.Services;
using FensatixFeedServer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// MarketData against the feed server stand-in (stubs/FensatixFeedServer), started here on free
    /// ports with the ticks of FensatixTicks.csv.
    /// </summary>
    public class FensatixTests : IDisposable
    {
        private const string Password = "secret";
        private readonly FeedServer _server;
        private readonly Handler _md = MarketData.GetInstance();

        public FensatixTests()
        {
            _server = new FeedServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FensatixTicks.csv"), Password, 50);
            _server.Start(0, 0);
        }

        public void Dispose()
        {
            _md.Disconnect();
            _server.Dispose();
        }

        /// <summary>Records what MarketData hands on, and waits for it.</summary>
        private class Events : QuickEvent
        {
            public bool Connected;
            public readonly List<Packet> Packets = new List<Packet>();
            public readonly List<EventDetails> Errors = new List<EventDetails>(), Disconnects = new List<EventDetails>();

            private void Add(Action add)
            {
                lock (this)
                {
                    add();
                    Monitor.PulseAll(this);
                }
            }

            public void OnConnect() => Add(() => Connected = true);
            public void OnDisconnect(EventDetails details) => Add(() => Disconnects.Add(details));
            public void OnError(EventDetails details) => Add(() => Errors.Add(details));
            public void OnPacketArrived(Packet packet) => Add(() => Packets.Add(packet));
            public void OnPacketArrived(Packet[] packet) => Add(() => Packets.AddRange(packet));

            public List<T> Of<T>(string scrip) where T : Packet
            {
                lock (this)
                    return Packets.OfType<T>().Where(p => p.ScripCode == scrip).ToList();
            }

            public bool WaitFor(Func<bool> condition)
            {
                DateTime end = DateTime.UtcNow.AddSeconds(10);
                lock (this)
                {
                    while (!condition())
                    {
                        TimeSpan left = end - DateTime.UtcNow;
                        if (left <= TimeSpan.Zero)
                            return false;
                        Monitor.Wait(this, left);
                    }
                    return true;
                }
            }
        }

        private Events Connect(Handler md, string password, int port)
        {
            Events events = new Events();
            md.setEventHandler(events);
            md.SetAddress("127.0.0.1");
            md.SetPort(port);
            md.SetFlushOldMarketDepthFlag(true);
            md.SetUserCredentials("trader", password);
            md.SetEnableLogging(AppDomain.CurrentDomain.BaseDirectory);
            md.Connect();
            return events;
        }

        private Events Connect()
        {
            Events events = Connect(_md, Password, _server.FeedPort);
            Assert.True(events.WaitFor(() => events.Connected));
            return events;
        }

        [Fact]
        public void SubscribedScripsGetTheirQuotesUntilDeleted()
        {
            Events events = Connect();
            _md.AddScrip(0, "2885");
            _md.AddScrip(0, "11536");
            Assert.True(events.WaitFor(() => events.Of<QuotePacket38>("2885").Count >= 2 && events.Of<QuotePacket38>("11536").Any()));

            QuotePacket38 first = events.Of<QuotePacket38>("2885")[0], second = events.Of<QuotePacket38>("2885")[1];
            Assert.Equal(0, first.Exchange);
            Assert.Equal(new[] { 245500, 245000, 120, 245450, 300, 245550, 250 },
                new[] { first.LastTradedPrice, first.ClosePrice, first.TotalTradedQty, first.BestBuyPrice, first.BestBuyQty, first.BestSellPrice, first.BestSellQty });
            Assert.Equal(1420276500, first.Timestamp);
            Assert.Equal(new[] { 246000, 246000, 245500, 245500, 200, 80 },
                new[] { second.LastTradedPrice, second.HighPrice, second.LowPrice, second.OpenPrice, second.TotalTradedQty, second.LastTradedQty });
            Assert.Equal(321000, events.Of<QuotePacket38>("11536")[0].LastTradedPrice);

            _md.DeleteScrip(0, "2885");
            // While both are subscribed every round carries both; three quotes of 11536 in a row
            // show that 2885 has stopped.
            Assert.True(events.WaitFor(() =>
            {
                List<string> last = events.Packets.OfType<QuotePacket38>().Select(p => p.ScripCode).Reverse().Take(3).ToList();
                return last.Count == 3 && last.All(c => c == "11536");
            }));
        }

        [Fact]
        public void MarketDepthArrivesForTheScrip()
        {
            Events events = Connect();
            _md.AddMarketDepth(0, "1594");
            Assert.True(events.WaitFor(() => events.Of<MarketDepthPacket>("1594").Any()));

            MarketDepthPacket depth = events.Of<MarketDepthPacket>("1594")[0];
            Assert.Equal(1, depth.NoOfRecords);
            Assert.Equal(new[] { 148950, 500, 149050, 420, 1, 1 },
                new[] { depth.BuyPrice[0], depth.BuyQty[0], depth.SellPrice[0], depth.SellQty[0], depth.BuyOrders[0], depth.SellOrders[0] });
            Assert.Equal(500, depth.TotalBuy);
            Assert.Equal(420, depth.TotalSell);
        }

        [Fact]
        public void GainersAndLosersArriveAsReports()
        {
            Events events = Connect();
            _md.AddGainers(0, "1");
            _md.AddLosers(0, "1");
            Func<int, ReportsPacket> report = type =>
            {
                lock (events)
                    return events.Packets.OfType<ReportsPacket>().FirstOrDefault(r => r.ReportType == type);
            };
            Assert.True(events.WaitFor(() => report(71) != null && report(72) != null));

            Assert.Equal("1", report(71).GroupCode);
            Assert.Equal(new[] { "11536", "2885" }, report(71).Records.Select(r => r.ScripCode));
            Assert.Equal(new[] { "1594" }, report(72).Records.Select(r => r.ScripCode));
            Records loser = report(72).Records[0];
            Assert.Equal(new[] { 149000, 150000, 149000, 300 },
                new[] { loser.LastTradedPrice, loser.ClosePrice, loser.WeightedAveragePrice, loser.TotalTradedQty });
        }

        [Fact]
        public void IntradayAndOpenInterestHistoryReachTheEventHandler()
        {
            Events events = Connect();
            _md.GetIntraDayHistory("127.0.0.1", _server.HttpPort, 0, "2885");
            _md.GetOIHistory("127.0.0.1", _server.HttpPort, 2, "35001");
            Assert.True(events.WaitFor(() => events.Of<TickCacheQuotePacket>("2885").Any() && events.Of<OICachePacket>("35001").Any()));

            TickCacheQuotePacket ticks = events.Of<TickCacheQuotePacket>("2885")[0];
            Assert.Equal(0, ticks.Exchange);
            Assert.Equal(new[] { 245500, 246000, 245800, 246200 }, ticks.TickCacheQuoteRecords.Select(r => r.LastTradedPrice));
            Assert.Equal(new long[] { 1420276500, 120 }, new long[] { ticks.TickCacheQuoteRecords[0].TimeStamp, ticks.TickCacheQuoteRecords[0].TotalTradedQty });
            OICachePacket oi = events.Of<OICachePacket>("35001")[0];
            Assert.Equal(2, oi.Exchange);
            Assert.Equal(new[] { 150000, 151000, 150500, 152000 }, oi.OICacheRecords.Select(r => r.OpenInterest));
        }

        [Fact]
        public void PasswordLoginRefusesAWrongPasswordAndAcceptsTheRightOne()
        {
            // A fresh instance: the authentication flag cannot be turned off on the shared one.
            MarketData md = (MarketData)Activator.CreateInstance(typeof(MarketData), true);
            md.SetAuthenticationEnabled();
            try
            {
                Events refused = Connect(md, "wrong", _server.FeedPort);
                Assert.True(refused.WaitFor(() => refused.Disconnects.Any(d => d.Code == 1)));
                Assert.Contains("trader", refused.Disconnects.First(d => d.Code == 1).Description);
                Assert.False(refused.Connected);

                Events accepted = Connect(md, Password, _server.FeedPort);
                Assert.True(accepted.WaitFor(() => accepted.Connected));
            }
            finally
            {
                md.Disconnect();
            }
        }

        [Fact]
        public void AFeedClosedByTheServerReachesOnDisconnect()
        {
            Events events = Connect();
            _server.Dispose();
            Assert.True(events.WaitFor(() => events.Disconnects.Any()));
            Assert.Equal(EventDetails.EXTERNAL_DISCONNECTION, events.Disconnects[0].Code);
        }

        [Fact]
        public void RefusedConnectionReachesOnError()
        {
            TcpListener closed = new TcpListener(System.Net.IPAddress.Loopback, 0);
            closed.Start();
            int port = ((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();

            Events events = Connect(_md, Password, port);
            Assert.True(events.WaitFor(() => events.Errors.Any()));
            Assert.Equal(EventDetails.UNABLE_TO_CONNECT, events.Errors[0].Code);
            Assert.False(events.Connected);
        }
    }
}
