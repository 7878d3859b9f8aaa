// Stand-in for Microsoft SQL Server: a TDS 7.4 server on loopback for the installer's SqlClient.
// Usage: mono SqlServerStandIn.exe --data DIR [--port 1433] [--instance NAME] [--version 11.0.2100]
//        --login NAME:PASSWORD[:PERMISSION,PERMISSION...] ... [--parent PID]
// A login without a permission list gets CREATE ANY DATABASE and ALTER ANY DATABASE; an empty list
// ("NAME:PASSWORD:") gives none. With --instance it also answers SQL Server Browser requests on UDP
// 1434 for that instance. Each database is one SQLite file in the data folder. With --parent it
// ends when that process does.
namespace SqlServerStandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    internal class Login
    {
        public string Name;
        public string Password;
        public List<string> Permissions;
    }

    internal static class Program
    {
        public static Version ServerVersion = new Version(11, 0, 2100);
        public static readonly Dictionary<string, Login> Logins = new Dictionary<string, Login>(StringComparer.OrdinalIgnoreCase);

        private static int Main(string[] args)
        {
            var port = 1433;
            string instance = null, data = Directory.GetCurrentDirectory();
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--instance": instance = args[i + 1]; break;
                    case "--version": ServerVersion = Version.Parse(args[i + 1]); break;
                    case "--data": data = args[i + 1]; break;
                    case "--parent": ExitWith(int.Parse(args[i + 1])); break;
                    case "--login":
                        var parts = args[i + 1].Split(new[] { ':' }, 3);
                        Logins[parts[0]] = new Login
                        {
                            Name = parts[0],
                            Password = parts[1],
                            Permissions = parts.Length < 3
                                ? new List<string> { "CREATE ANY DATABASE", "ALTER ANY DATABASE" }
                                : parts[2].Split(',').Select(p => p.Trim()).Where(p => p.Length > 0).ToList()
                        };
                        break;
                    default:
                        Console.Error.WriteLine("Unknown option " + args[i]);
                        return 2;
                }
            }

            Catalogue.Folder = data;
            Directory.CreateDirectory(data);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            if (instance != null)
            {
                new Thread(() => AnswerBrowser(instance, port)) { IsBackground = true }.Start();
            }
            Console.WriteLine("SQL Server stand-in {0} listening on 127.0.0.1:{1}", ServerVersion, port);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
            }
        }

        private static void ExitWith(int parent)
        {
            // Mono cannot wait for a process it did not start, so the parent is looked for in /proc.
            new Thread(() =>
            {
                while (Directory.Exists("/proc/" + parent)) Thread.Sleep(500);
                Environment.Exit(0);
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// SQL Server Browser (SSRP): a CLNT_UCAST_INST request (0x04 and the instance name) is
        /// answered with SVR_RESP (0x05, length, and the instance's properties).
        /// </summary>
        private static void AnswerBrowser(string instance, int port)
        {
            using (var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 1434)))
            {
                while (true)
                {
                    var remote = new IPEndPoint(IPAddress.Any, 0);
                    var request = udp.Receive(ref remote);
                    if (request.Length < 1 || (request[0] != 0x04 && request[0] != 0x02 && request[0] != 0x03)) continue;
                    var name = Encoding.ASCII.GetString(request, 1, request.Length - 1).TrimEnd('\0');
                    if (request[0] == 0x04 && !string.Equals(name, instance, StringComparison.OrdinalIgnoreCase)) continue;
                    var text = string.Format("ServerName;{0};InstanceName;{1};IsClustered;No;Version;{2};tcp;{3};;",
                        Environment.MachineName, instance, ServerVersion, port);
                    var body = Encoding.ASCII.GetBytes(text);
                    var response = new byte[body.Length + 3];
                    response[0] = 0x05;
                    response[1] = (byte) body.Length;
                    response[2] = (byte) (body.Length >> 8);
                    Array.Copy(body, 0, response, 3, body.Length);
                    udp.Send(response, response.Length, remote);
                }
            }
        }
    }
}
