// Stand-in for Microsoft SQL Server, which can't be had here: the console program. It serves TDS on 127.0.0.1 at the
// port given (0: a free one) with its data in $SQLSERVER_STANDIN_HOME, one thread per client, until it is stopped.
//   mono SQLServerStandIn.exe <port> [<password of sa, needed the first time>]
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SQLServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: SQLServerStandIn.exe <port> [<password of sa, needed the first time>]");
                return 2;
            }
            TcpListener listener = Start(port, args.Length > 1 ? args[1] : null);
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + ((IPEndPoint)listener.LocalEndpoint).Port + " (data in " + TCatalog.Home + ")");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>Prepares the data and listens on 127.0.0.1 at the port (0: a free one), serving clients on threads of their own.</summary>
        public static TcpListener Start(int aPort, string aSaPassword)
        {
            TFunctions.Register();
            TCatalog.Init(aSaPassword);
            TcpListener listener = new TcpListener(IPAddress.Loopback, aPort);
            listener.Start();
            Thread accept = new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = listener.AcceptTcpClient(); }
                    catch (Exception) { return; }
                    new Thread(() => new TSession(client).Run()) { IsBackground = true }.Start();
                }
            }) { IsBackground = true };
            accept.Start();
            return listener;
        }
    }
}
