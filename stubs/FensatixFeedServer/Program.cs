// Stand-in for the Fensatix feed server: starts FeedServer on 127.0.0.1 (see FeedServer.cs).
using System;
using System.IO;
using System.Threading;

namespace FensatixFeedServer
{
    public static class Program
    {
        /// <summary>
        /// FensatixFeedServer feedPort httpPort [ticks.csv] [password] [cachePort]
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: FensatixFeedServer feedPort httpPort [ticks.csv] [password] [cachePort]");
                return 1;
            }
            string csv = args.Length > 2 ? args[2] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FensatixTicks.csv");
            FeedServer server = new FeedServer(csv, args.Length > 3 && args[3].Length > 0 ? args[3] : null, 1000);
            server.Start(int.Parse(args[0]), int.Parse(args[1]));
            Console.WriteLine("Fensatix feed on 127.0.0.1:" + server.FeedPort + ", history on http://127.0.0.1:" + server.HttpPort + "/");
            if (args.Length > 4)
            {
                CacheService cache = new CacheService();
                cache.Start(int.Parse(args[4]));
                Console.WriteLine("Feed cache service on 127.0.0.1:" + cache.Port);
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
