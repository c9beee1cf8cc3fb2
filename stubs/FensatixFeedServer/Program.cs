// Stand-in for the Fensatix feed server: starts FeedServer on 127.0.0.1 (see FeedServer.cs).
using System;
using System.IO;
using System.Threading;

namespace FensatixFeedServer
{
    public static class Program
    {
        /// <summary>
        /// FensatixFeedServer feedPort httpPort [ticks.csv] [password]
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: FensatixFeedServer feedPort httpPort [ticks.csv] [password]");
                return 1;
            }
            string csv = args.Length > 2 ? args[2] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FensatixTicks.csv");
            FeedServer server = new FeedServer(csv, args.Length > 3 ? args[3] : null, 1000);
            server.Start(int.Parse(args[0]), int.Parse(args[1]));
            Console.WriteLine("Fensatix feed on 127.0.0.1:" + server.FeedPort + ", history on http://127.0.0.1:" + server.HttpPort + "/");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
