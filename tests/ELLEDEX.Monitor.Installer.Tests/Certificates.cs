/*
 * Makes short-lived self-signed certificates by running openssl in a fresh temporary folder, and
 * removes matching ones from the machine's personal store. CreatePfx runs two openssl steps in
 * order: first a key and certificate in PEM form, then their export into a PFX locked with
 * Password. Tests call RemoveAll before and after using such a certificate.
 */
namespace ELLEDEX.Monitor.Installer.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>Self-signed certificates made with openssl, and their removal from LocalMachine\My.</summary>
    internal static class Certificates
    {
        /// <summary>
        /// The PFX export password, which callers pass back when importing the file.
        /// </summary>
        public const string Password = "Secret123";

        /// <summary>Writes a password-protected PFX whose subject and SAN are the given name.</summary>
        public static string CreatePfx(string name)
        {
            // A GUID-named folder per call keeps the fixed names key.pem, cert.pem and cert.pfx
            // from clashing between certificates.
            var folder = Path.Combine(Path.GetTempPath(), "cert-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // -nodes leaves the key unencrypted so the export step can read it, and the name
            // becomes both the CN and a DNS subjectAltName.
            OpenSsl(folder, "req -x509 -newkey rsa:2048 -keyout key.pem -out cert.pem -days 2 -nodes -subj \"/CN=" + name + "\" -addext \"subjectAltName=DNS:" + name + "\"");
            OpenSsl(folder, "pkcs12 -export -in cert.pem -inkey key.pem -out cert.pfx -passout pass:" + Password + " -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");
            return Path.Combine(folder, "cert.pfx");
        }

        private static void OpenSsl(string folder, string arguments)
        {
            using (var process = Process.Start(new ProcessStartInfo("openssl", arguments) { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardError = true }))
            {
                // Standard error is drained before waiting so openssl cannot stall on a full pipe;
                // its text and exit code are not checked.
                process.StandardError.ReadToEnd();
                process.WaitForExit();
            }
        }

        /// <summary>Removes the test certificates (names under example.com) from LocalMachine\My.</summary>
        public static void RemoveAll()
        {
            var store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadWrite);
            // Subjects look like "CN=jalnelin.example.com", and ToList collects the matches before
            // any Remove runs.
            foreach (var certificate in store.Certificates.Cast<X509Certificate2>().Where(c => c.Subject.EndsWith("example.com")).ToList())
            {
                store.Remove(certificate);
            }
            store.Close();
        }
    }
}
