using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using ELLEDEX.Monitor.Installer.Types.Enums;

namespace ELLEDEX.Monitor.Installer.Helpers
{
	internal static class NetworkHelper
	{
		/// <summary>
		/// 	Gets reverse DNS entry of an IP
		/// </summary>
		/// <param name="ip">IP Address</param>
		/// <param name="timeout">Timeout in miliseconds</param>
		/// <returns>Returns the found hostname for specific IP</returns>
		public static string GetReverseDNS(string ip, int timeout = 2000)
		{
			try
			{
				// Dns.GetHostEntry has no timeout of its own, so it runs on a delegate so the wait
				// can be bounded.
				var handler = new GetHostEntryHandler(Dns.GetHostEntry);
				var iar = handler.BeginInvoke(ip, null, null);

				// On timeout, an empty string is returned. EndInvoke is never called in that case,
				// so the lookup keeps running in the background.
				return iar.AsyncWaitHandle.WaitOne(timeout, false) ? handler.EndInvoke(iar).HostName : "";
			}
			catch (Exception)
			{
				return "";
			}
		}

		/// <summary>
		/// 	Verifies is DNS entry is for current host, or refers to the given IP
		/// </summary>
		/// <param name="hostname">Hostname</param>
		/// <param name="ip">IP Address of the current host</param>
		/// <param name="timeout">Timeout in miliseconds</param>
		/// <returns>Returns True if DNS entry resolves for the current host, or to the given IP</returns>
		public static bool MatchDNSRecordWithIP(string hostname, string ip, int timeout = 2000)
		{
			try
			{
				var handler = new GetHostAddressesHandler(Dns.GetHostAddresses);
				var result = handler.BeginInvoke(hostname, null, null);

				// A resolution that does not finish within the timeout counts as no match.
				if (!result.AsyncWaitHandle.WaitOne(timeout, false)) return false;

				var addresses = handler.EndInvoke(result);
				var localIPs = GetAllIPAddresses().ToList();

				// A match against any local interface address is accepted, not only the given ip.
				return addresses.Any(value => localIPs.Contains(value.ToString())) ||
					   addresses.Any(i => i.ToString() == ip);
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// 	Identifies the current Public IP
		/// </summary>
		/// <returns>String containing IP Address</returns>
		public static string GetPublicIPAddress()
		{
			const string url = "http://checkip.dyndns.org";
			var req = (HttpWebRequest) WebRequest.Create(url);
			req.Method = "GET";
			WebResponse resp = null;
			StreamReader sr = null;

			try
			{
				resp = req.GetResponse();
				sr = new StreamReader(resp.GetResponseStream());
				var str = sr.ReadToEnd();

				// The slice starts 9 characters after "Address:", skipping the colon's trailing
				// space. If the marker is absent, IndexOf gives -1 and the slice starts at 8.
				str = str.Remove(0, str.IndexOf("Address:", StringComparison.Ordinal) + 9);
				return str.Remove(str.IndexOf("</body>", StringComparison.Ordinal));
			}
			catch
			{
				// Any network or parse failure returns the loopback address instead of throwing.
				return "127.0.0.1";
			}
			finally
			{
				if (sr != null)
				{
					sr.Close();
					sr.Dispose();
				}
				if (resp != null)	resp.Close();
				req.Abort();

			}
		}

		/// <summary>
		/// 	Imports specified .pfx certificate file into LocalMachine My store 
		/// </summary>
		/// <param name="certificateFilename">.pfx Certificate file</param>
		/// <param name="certificatePassword">Password to install the certificate</param>
		/// <returns>Returns if import operation was completed successfully, or not</returns>
		public static bool ImportCertificate(string certificateFilename, string certificatePassword)
		{
			try
			{
				// MachineKeySet and PersistKeySet keep the private key in the machine store after
				// this object is gone, so IIS can use it for the binding.
				var certificate = new X509Certificate2(certificateFilename, certificatePassword,
					X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable |
					X509KeyStorageFlags.PersistKeySet);

				var certStore = new X509Store(StoreName.My, StoreLocation.LocalMachine);
				certStore.Open(OpenFlags.ReadWrite);
				certStore.Add(certificate);
				certStore.Close();

				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// 	Verifies if certificate exists in LocalMachine My certificate store
		/// 	Compares Common Name or Subject Alternate Name with specified hostname
		/// </summary>
		/// <param name="hostname">Hostname</param>
		/// <returns>Returns True if suitable certificate was found</returns>
		public static bool CertificateExistsForHostname(string hostname)
		{
			if (string.IsNullOrWhiteSpace(hostname)) return false;
			return GetCertificateForHostname(hostname.Trim()) != null;
		}

		/// <summary>
		/// 	Returns Certificate that matches specific hostname
		/// </summary>
		/// <param name="hostname">Hostname</param>
		/// <returns>Returns Certificate object for given hostname</returns>
		public static X509Certificate2 GetCertificateForHostname(string hostname)
		{
			// Quick TLD check
			if (!hostname.Contains(".") ||
				hostname.EndsWith(".") ||
				hostname.Split('.').Length < 3 ||
				hostname.Length < (hostname.LastIndexOf('.') + 3)) return null;

			// Are there any Certificates with exact hostname, or with Alternate
			var cert = GetCertificate(hostname);

			// Exact subject matches are tried first, then SAN matches, and then the same two
			// checks with the wildcard name.
			if (cert != null) return cert;

			cert = GetSANCertificate(hostname);

			if (cert != null) return cert;

			// Are there any with the catchall hostname, or Alternate name
			var catchAll = "*" + hostname.Remove(0, hostname.IndexOf(".", StringComparison.Ordinal));
			cert = GetCertificate(catchAll);

			if (cert != null) return cert;

			cert = GetSANCertificate(catchAll);

			return cert;
		}

		private static X509Certificate2 GetSANCertificate(string hostname)
		{
			// https://social.msdn.microsoft.com/Forums/vstudio/en-US/529b1c4f-bb41-40e3-9b48-3e72c12bc9b8/find-subject-alternative-name?forum=clr

			var x509Store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
			x509Store.Open(OpenFlags.OpenExistingOnly);

			// Each DNS name of the extension, one a line, must equal the hostname; a longer name
			// that only contains it does not match.
			var cert = x509Store.Certificates.Cast<X509Certificate2>().Where(certificate =>
				certificate.Extensions.Cast<X509Extension>().Where(extension => extension.Oid.FriendlyName == "Subject Alternative Name").Any(extension => extension.Format(true).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Contains("DNS Name=" + hostname))
			).FirstOrDefault();

			// The store is closed only when no certificate was found.
			if (cert != null) return cert;

			x509Store.Close();

			return null;
		}

		/// <summary>
		/// 	Returns Certificate that matches specific hostname in the name field
		/// </summary>
		/// <param name="hostname">Hostname</param>
		/// <returns>Returns Certificate object for given hostname</returns>
		private static X509Certificate2 GetCertificate(string hostname)
		{
			var x509Store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
			x509Store.Open(OpenFlags.OpenExistingOnly);
			// With validOnly set to true, only certificates that pass chain validation are
			// returned. Only the first result is compared against the common name.
			var certificates = x509Store.Certificates.Find(X509FindType.FindBySubjectName, hostname, true);
			x509Store.Close();

			if (certificates.Count > 0)
			{
				var commonName = GetCommonNameFromCertificate(certificates[0]);
				// The comparison ignores case. Only the CN is checked, not other subject fields.
				if (hostname.ToLower() == commonName.ToLower())
				{
					return certificates[0];
				}
			}

			return null;
		}

		/// <summary>
		/// 	Retrieves certificate's subject name from Distinct Name
		/// </summary>
		/// <param name="certificate">Certificate object</param>
		/// <returns>Common name in the certificate</returns>
		private static string GetCommonNameFromCertificate(X509Certificate2 certificate)
		{
			var name = certificate.SubjectName.Name;
			if (name != null)
			{
				// If there is no "CN=", IndexOf gives -1 and the Remove call removes 2 characters
				// from the start of the name instead.
				name = name.Remove(0, name.IndexOf("CN=", StringComparison.Ordinal) + 3);
				if (name.Contains(",")) name = name.Remove(name.IndexOf(','));

				return name;
			}
			return null;
		}

		/// <summary>
		/// 	Checks if string is a valid IP address
		/// </summary>
		/// <param name="ip">IP address in string format</param>
		/// <returns>Returns True if specified string is a valid IP Address</returns>
		public static bool ValidateIPAddress(string ip)
		{
			if (string.IsNullOrEmpty(ip)) return false;

			IPAddress address;
			// TryParse leaves address null on failure, so the null check stands in for its return
			// value.
			IPAddress.TryParse(ip, out address);
			return address != null;
		}

		/// <summary>
		/// 	Identifies instance IP Addresses, excludes 127.0.0.1 and IPV6 address spaces
		/// </summary>
		/// <returns>Returns collection of IP Addresses in string format</returns>
		public static IEnumerable<string> GetAllIPAddresses()
		{
			return (from netif in NetworkInterface.GetAllNetworkInterfaces()
				let properties = netif.GetIPProperties()
				from unicast in properties.UnicastAddresses
				where !unicast.Address.IsIPv6LinkLocal && !unicast.Address.IsIPv6Multicast &&
					  !unicast.Address.IsIPv6SiteLocal &&
					  !unicast.Address.IsIPv6Teredo && unicast.Address.ToString().Length <= 15 &&
					  unicast.Address.ToString().Length >= 7 &&
					  unicast.Address.ToString() != "127.0.0.1"
				select unicast.Address.ToString()).ToArray();
		}

		private delegate IPAddress[] GetHostAddressesHandler(string hostname);

		private delegate IPHostEntry GetHostEntryHandler(string ip);

		/// <summary>
		/// 	Retrieves current Operation System version and classifies it to be Server 2008 R2 or Server 2012 or higher
		///     Code for this request, also was used from: https://stackoverflow.com/questions/29447
		/// </summary>
		/// <returns>Returns the classified operating system version</returns>
		public static OperatingSystemVersion GetOperatingSystemVersion()
        {
            var query = WMIHelper.QueryWMI("SELECT Version FROM Win32_OperatingSystem");
            var results = query == null ? null : query.ToList();
            if (results == null || results.Count == 0)
                return ParseOSVersion(Environment.OSVersion.Version);
            else
                return ParseOSVersion(Version.Parse(results[0].Value.ToString()));
		}

        private static OperatingSystemVersion ParseOSVersion(Version os)
        {        
            // The checks map 6.1 to 2008, 6.2 and 6.3 to 2012, and any major version of 7 or above
            // to 2012-or-higher. Anything else, such as 6.0, is unsupported.
            if (os.Major == 6 && os.Minor == 1)
                return OperatingSystemVersion.WindowsServer2008;

            if (os.Major == 6)
            {
                if (os.Minor == 2 || os.Minor == 3)
                    return OperatingSystemVersion.WindowsServer2012OrHigher;
            }

            if (os.Major >= 7)
                return OperatingSystemVersion.WindowsServer2012OrHigher;

            return OperatingSystemVersion.UnsupportedOperatingSystem;
		}

		/// <summary>
		/// 	Identifies is current Operating System is Server host
		/// </summary>
		/// <returns>Returns true if this OS version type is Server</returns>
		public static bool IsServerOperatingSystem()
		{
			var results = WMIHelper.QueryWMI("SELECT ProductType FROM Win32_OperatingSystem").ToList();
			if (!results.Any()) return false;

			// A ProductType of "1" denotes a workstation, so every other value counts as a server.
			return results[0].Value.ToString() != "1";
		}
	}
}
