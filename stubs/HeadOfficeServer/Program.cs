// Stand-in for the head-office API server: the command that runs it.
//   mono HeadOfficeServer.exe [port] [KEY_SECRET]
// The port defaults to 18080; the secret, the client version and the SQL version default to
// HeadOfficeServer.exe.config's appSettings KEY_SECRET, ClientVersion and SqlVersion.
using System;
using System.Configuration;
using System.Threading;

namespace HeadOfficeServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : Server.DefaultPort;
            Server server = new Server(port);
            server.KeySecret = args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["KEY_SECRET"] ?? "";
            server.ClientVersion = ConfigurationManager.AppSettings["ClientVersion"] ?? server.ClientVersion;
            server.SqlVersion = ConfigurationManager.AppSettings["SqlVersion"] ?? server.SqlVersion;
            server.Start();
            Console.WriteLine("Head-office stand-in listening on " + server.BaseAddress);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
