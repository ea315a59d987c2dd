// Stand-in for SQL Server: a small TDS server on 127.0.0.1 that forwards every call to MariaDB.
using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStub
{
    static class Program
    {
        static void Main(string[] args)
        {
            string portText = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"];
            int port = string.IsNullOrEmpty(portText) ? 14330 : int.Parse(portText);
            string mariaDb = ConfigurationManager.AppSettings["MariaDb"] ?? "Server=127.0.0.1;Port=3306;";

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SqlServer stand-in listening on 127.0.0.1:" + port + ", forwarding to MariaDB");

            int spid = 50;
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                var session = new Session(client, mariaDb, Interlocked.Increment(ref spid));
                var thread = new Thread(session.Run) { IsBackground = true };
                thread.Start();
            }
        }
    }
}
