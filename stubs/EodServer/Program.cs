// Stand-in for the EOD / strategy / charts server: starts EodServer on 127.0.0.1 (see EodServer.cs).
using System;
using System.IO;
using System.Threading;

namespace EodServer
{
    public static class Program
    {
        /// <summary>
        /// EodServer strategyPort chartsPort [EodData.csv] [handshakeSeconds]
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: EodServer strategyPort chartsPort [EodData.csv] [handshakeSeconds]");
                return 1;
            }
            string csv = args.Length > 2 ? args[2] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EodData.csv");
            EodServer server = new EodServer(csv, args.Length > 3 ? byte.Parse(args[3]) : (byte)10);
            server.Start(int.Parse(args[0]), int.Parse(args[1]));
            Console.WriteLine("EOD strategy server on 127.0.0.1:" + server.StrategyPort + ", charts server on 127.0.0.1:" + server.ChartsPort);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
