// Stand-in for the IQS feed server: starts FeedServer on 127.0.0.1 (see FeedServer.cs).
using System;
using System.IO;
using System.Threading;

namespace IqsServer
{
    public static class Program
    {
        /// <summary>
        /// IqsServer port [ticks.csv] [intervalMs] [heartbeatMs]
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: IqsServer port [ticks.csv] [intervalMs] [heartbeatMs]");
                return 1;
            }
            string csv = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IqsTicks.csv");
            FeedServer server = new FeedServer(csv, args.Length > 2 ? int.Parse(args[2]) : 1000, args.Length > 3 ? int.Parse(args[3]) : 5000);
            server.Start(int.Parse(args[0]));
            Console.WriteLine("IQS feed on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
