// Stand-in for Microsoft SQL Server, which cannot be had on these machines. It speaks as much
// TDS 7.4 as System.Data.SqlClient needs (PRELOGIN without encryption, LOGIN7, SQL batches and
// sp_executesql), answers SQL Browser requests on UDP 1434 for any instance name, and hands the
// SQL on to SQLite: one database file a database name in the data folder.
//
//   dotnet run --project stubs/SqlServer -- --data DIR [--run DATABASE=FILE.sql ...]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public static class Program
    {
        public const int Port = 1433;

        public static string DataFolder { get; private set; } = "data";

        public static int Main(string[] args)
        {
            var scripts = new List<KeyValuePair<string, string>>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--data")
                {
                    DataFolder = args[i + 1];
                }
                else if (args[i] == "--run")
                {
                    string[] pair = args[i + 1].Split('=', 2);
                    scripts.Add(new KeyValuePair<string, string>(pair[0], pair[1]));
                }
            }
            Directory.CreateDirectory(DataFolder);
            foreach (var script in scripts)
            {
                using (SqliteConnection connection = Open(script.Key))
                {
                    foreach (string batch in Regex.Split(File.ReadAllText(script.Value), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    {
                        using (var command = new SqliteCommand(SqlTranslator.Translate(batch), connection))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                }
                Console.WriteLine($"Ran {script.Value} in {script.Key}");
            }

            foreach (IPAddress address in new[] { IPAddress.Loopback, IPAddress.IPv6Loopback })
            {
                var listener = new TcpListener(address, Port);
                listener.Start();
                new Thread(() => Accept(listener)) { IsBackground = true }.Start();
                var browser = new UdpClient(new IPEndPoint(address, 1434));
                new Thread(() => Browse(browser)) { IsBackground = true }.Start();
            }
            Console.WriteLine($"SQL Server stand-in listening on port {Port}, data in {Path.GetFullPath(DataFolder)}");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>Opens the SQLite file of a database; names are case-insensitive.</summary>
        public static SqliteConnection Open(string database)
        {
            string file = Path.Combine(DataFolder, database.ToLowerInvariant() + ".db");
            var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file }.ToString());
            connection.Open();
            return connection;
        }

        private static void Accept(TcpListener listener)
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => new TdsSession(client).Run()) { IsBackground = true }.Start();
            }
        }

        /// <summary>SQL Browser: a request 0x04 + instance name gets the TCP port of that instance.</summary>
        private static void Browse(UdpClient browser)
        {
            while (true)
            {
                var remote = new IPEndPoint(IPAddress.Any, 0);
                byte[] request = browser.Receive(ref remote);
                if (request.Length == 0 || request[0] != 0x04)
                {
                    continue;
                }
                string instance = Encoding.ASCII.GetString(request, 1, request.Length - 1).TrimEnd('\0');
                byte[] text = Encoding.ASCII.GetBytes($"ServerName;{Dns.GetHostName()};InstanceName;{instance};IsClustered;No;Version;15.0.2000.5;tcp;{Port};;");
                var answer = new byte[3 + text.Length];
                answer[0] = 0x05;
                BitConverter.GetBytes((ushort)text.Length).CopyTo(answer, 1);
                text.CopyTo(answer, 3);
                browser.Send(answer, answer.Length, remote);
            }
        }
    }
}
