// Stand-in for the broker's interactive server: starts InteractiveServer on 127.0.0.1 (see InteractiveServer.cs).
using System;
using System.IO;
using System.Threading;

namespace InteractiveServer
{
    public static class Program
    {
        /// <summary>
        /// InteractiveServer port [data file] [scrip master zip]
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: InteractiveServer port [InteractiveServer.txt] [ScripMaster.zip]");
                return 1;
            }
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            InteractiveServer server = new InteractiveServer(args.Length > 1 ? args[1] : Path.Combine(folder, "InteractiveServer.txt"),
                args.Length > 2 ? args[2] : Path.Combine(folder, "ScripMaster.zip"));
            server.Start(int.Parse(args[0]));
            Console.WriteLine("Interactive server on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
