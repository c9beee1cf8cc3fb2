// Stand-in for Option Brain's advice server: starts AdviceServer on 127.0.0.1 (see AdviceServer.cs).
using System;
using System.IO;
using System.Threading;

namespace OptionBrainServer
{
    public static class Program
    {
        /// <summary>
        /// OptionBrainServer port [calls.csv]
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: OptionBrainServer port [calls.csv]");
                return 1;
            }
            string csv = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OptionBrainCalls.csv");
            AdviceServer server = new AdviceServer(csv);
            server.Start(int.Parse(args[0]));
            Console.WriteLine("Option Brain's advice server on " + server.Address);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
