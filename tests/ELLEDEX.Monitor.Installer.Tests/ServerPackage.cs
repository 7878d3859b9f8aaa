/*
 * Builds a server package zip in memory, records its bytes and an MD5 hex digest of them, and
 * serves it from a loopback HTTP listener at /Server.zip. Several entries carry %NAME%
 * placeholders for the install steps to fill in. A background thread answers requests until
 * Dispose closes the listener, and it counts every request it receives.
 */
namespace ELLEDEX.Monitor.Installer.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Security.Cryptography;
    using System.Threading;
    using Ionic.Zip;

    /// <summary>
    /// A server package like the one the licence service hands out, and a loopback web server
    /// that serves it as /Server.zip.
    /// </summary>
    internal class ServerPackage : IDisposable
    {
        /// <summary>
        /// Started in the constructor and closed in Dispose, which also ends the serving thread.
        /// </summary>
        private readonly HttpListener listener = new HttpListener();

        public ServerPackage(int port)
        {
            using (var zip = new ZipFile())
            using (var stream = new MemoryStream())
            {
                zip.AddEntry("SQL/script.sql", "USE [pcmonitor]\nGO\nCREATE TABLE [dbo].[Settings] ([id] INT IDENTITY(1,1) NOT NULL PRIMARY KEY,\n" +
                    "  [settingKey] NVARCHAR(255) NOT NULL, [settingValue] NVARCHAR(MAX) NULL, [version] INT NOT NULL, [active] BIT NOT NULL)\nGO\n");
                zip.AddEntry("Admin/PCMonitorAdmin.exe", "admin program");
                zip.AddEntry("Admin/PCMonitorAdmin.exe.config", "<connectionStrings>%CONNECTION_STRING%</connectionStrings>");
                zip.AddEntry("Service/Web.config", "<connectionStrings>%CONNECTION_STRING%</connectionStrings>");
                zip.AddEntry("Service/crossdomain.xml", "<allow domain=\"%SERVER_URL%\" /><allow domain=\"%WEBAPP_URL%\" />");
                zip.AddEntry("WebApp/configuration/settings.pcm", "server=%SERVER_URL%");
                zip.AddEntry("App/Web.config", "<server>%SERVER_URL%</server><key>%PRODUCT_KEY%</key>");
                zip.AddEntry("API/index.html", "api");
                zip.AddEntry("Remote/index.html", "remote");
                zip.AddEntry("Updater/ServerUpdate_x64.msi", "ServiceName=JalnelinServerUpdate\n");
                zip.Save(stream);
                // The bytes are taken after Save, so the served content and the digest describe
                // the same archive.
                Bytes = stream.ToArray();
            }
            // Lowercase hex with two digits per byte, so a hash byte of 0x0A gives "0a" and the
            // whole digest has 32 characters.
            using (var md5 = System.Security.Cryptography.MD5.Create()) MD5 = string.Concat(md5.ComputeHash(Bytes).Select(b => b.ToString("x2")));

            Url = "http://127.0.0.1:" + port + "/Server.zip";
            // Listens on the same address and port that Url names; the prefix must end with "/".
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // A background thread does not keep the test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public byte[] Bytes { get; private set; }

        public string MD5 { get; private set; }

        public string Url { get; private set; }

        public int Requests { get; private set; }

        private void Serve()
        {
            // GetContext throws once Dispose closes the listener, and the empty catch then ends
            // the loop and the thread.
            try
            {
                while (true)
                {
                    var context = listener.GetContext();
                    // Counts every request, including those answered with 404.
                    Requests++;
                    using (var response = context.Response)
                    {
                        if (context.Request.Url.AbsolutePath != "/Server.zip")
                        {
                            response.StatusCode = 404;
                            // continue still leaves the using block, so the response is disposed
                            // and the 404 is sent.
                            continue;
                        }
                        response.ContentLength64 = Bytes.Length;
                        response.OutputStream.Write(Bytes, 0, Bytes.Length);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
