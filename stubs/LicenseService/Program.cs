// Stand-in for the vendor's licence web service (LicenseRequests.asmx, SOAP 1.1) on loopback.
// Usage: mono LicenseServiceStandIn.exe [--port 8089] [--latest-version 23] [--events FILE] [--parent PID]
// It always refuses licence and trial requests, records each reported event as a tab-separated
// line (name, version, code, title, description, level) in the events file, and answers the
// latest installer version it was started with.
namespace LicenseServiceStandIn
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Xml.Linq;

    internal static class Program
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Service = "http://tempuri.org/";
        private static readonly object EventsLock = new object();
        private static string latestVersion = "23";
        private static string eventsFile = "events.tsv";

        private static int Main(string[] args)
        {
            var port = 8089;
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--latest-version": latestVersion = args[i + 1]; break;
                    case "--events": eventsFile = args[i + 1]; break;
                    case "--parent": ExitWith(int.Parse(args[i + 1])); break;
                    default:
                        Console.Error.WriteLine("Unknown option " + args[i]);
                        return 2;
                }
            }

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Licence service stand-in listening on http://127.0.0.1:{0}/LicenseRequests.asmx", port);
            while (true)
            {
                var context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(state => Answer(context));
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

        private static void Answer(HttpListenerContext context)
        {
            using (var response = context.Response)
            {
                try
                {
                    var request = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
                    var result = Handle(request.Name.LocalName, request);
                    var envelope = new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                        new XElement(Soap + "Body", new XElement(Service + (request.Name.LocalName + "Response"),
                            new XElement(Service + (request.Name.LocalName + "Result"), result)))));
                    Write(response, 200, envelope);
                }
                catch (Exception ex)
                {
                    Write(response, 500, new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                        new XElement(Soap + "Body", new XElement(Soap + "Fault",
                            new XElement("faultcode", "soap:Server"), new XElement("faultstring", ex.Message))))));
                }
            }
        }

        private static void Write(HttpListenerResponse response, int status, XDocument document)
        {
            var body = Encoding.UTF8.GetBytes(document.Declaration + document.ToString(SaveOptions.DisableFormatting));
            response.StatusCode = status;
            response.ContentType = "text/xml; charset=utf-8";
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }

        private static object[] Handle(string method, XElement request)
        {
            switch (method)
            {
                case "GetLatestInstallerVersion":
                    return Fields(false, null, new XElement(Service + "Result", latestVersion));
                case "RequestLicense":
                    return Fields(true, "The product key is not valid for this server.");
                case "RequestTrialLicense":
                    return Fields(true, "A trial licence cannot be issued for this server.");
                case "ReportEvent":
                    var applicationEvent = request.Element(Service + "applicationEvent");
                    var line = string.Join("\t", new[] { "ApplicationName", "ApplicationVersion", "EventCode", "EventTitle", "EventDescription", "EventLevel" }
                        .Select(name => ((string) applicationEvent.Element(Service + name) ?? "").Replace('\t', ' ').Replace('\n', ' ')));
                    lock (EventsLock) File.AppendAllText(eventsFile, line + "\n");
                    return Fields(false, null);
                default:
                    throw new InvalidOperationException("Server did not recognize the value of HTTP Header SOAPAction: " + method + ".");
            }
        }

        private static object[] Fields(bool isError, string errorMessage, params XElement[] more)
        {
            return new object[] { new XElement(Service + "IsError", isError ? "true" : "false"), new XElement(Service + "ErrorMessage", errorMessage) }.Concat(more).ToArray();
        }
    }
}
