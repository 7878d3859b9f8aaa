using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Web.Administration;
using ELLEDEX.Monitor.Installer.Types;
using ELLEDEX.Monitor.Installer.Types.Enums;

namespace ELLEDEX.Monitor.Installer.Helpers
{
    internal static class IISHelper
    {
        /// <summary>
        ///     Returns IIS website objects
        /// </summary>
        /// <returns>Returns Site objects IIS</returns>
        private static IEnumerable<Site> EnumerateWebsites()
        {
            ServerManager serverManager = null;
            try
            {
                serverManager = new ServerManager();
                // The sites are handed out while the manager is still open, because a site of a
                // disposed ServerManager can no longer be read. The finally disposes it when the
                // caller's enumeration ends; a failure reaches the caller's own catch.
                foreach (var site in serverManager.Sites) yield return site;
            }
            finally
            {
                if (serverManager != null) serverManager.Dispose();
            }
        }

        /// <summary>
        ///     Returns application pool objects
        /// </summary>
        /// <returns>Returns IIS application pool objects</returns>
        private static IEnumerable<ApplicationPool> EnumerateApplicationPools()
        {
            ServerManager serverManager = null;
            try
            {
                serverManager = new ServerManager();
                // Handed out while the manager is open, for the same reason as the site list.
                foreach (var applicationPool in serverManager.ApplicationPools) yield return applicationPool;
            }
            finally
            {
                if (serverManager != null) serverManager.Dispose();
            }
        }

        /// <summary>
        ///     Checks if IIS is installed
        /// </summary>
        /// <returns>Returns true if it is installed</returns>
        public static bool IsInstalled()
        {
            try
            {
                // Win32_ServerFeature only exists on server editions; a failed query or a missing
                // class counts as not installed rather than throwing.
                return WMIHelper.QueryWMI("SELECT Id FROM Win32_ServerFeature WHERE ID = 2").Any();
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        ///     Checks if there are any Websites with the same ip/port, unless ipAddress was set to null, which means the
        ///     installer was configured to be hostheader aware
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public static bool ConflictPossible(string ipAddress)
        {
            try
            {
                // Enumeration failure is reported as no conflict by the catch below, so a broken
                // IIS configuration never blocks the caller here.
                var bindings = EnumerateWebsites()
                    .Select(w => w.Bindings)
                    .SelectMany(c => c.Select(d => d.BindingInformation));

                // Only exact matches on port 443 with an empty host header count, so a binding
                // with a host name such as "*:443:example" is not treated as a conflict. With an
                // empty ipAddress, only the all-unassigned binding "*:443:" is checked.
                return string.IsNullOrEmpty(ipAddress)
                    ? bindings.Any(q => q == "*:443:")
                    : bindings.Any(q => q == ipAddress + ":443:");
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        ///     Removes an entire website and all its applications from IIS
        /// </summary>
        /// <param name="name">Name of the website</param>
        /// <returns>Returns if remove operation was completed successfully or not</returns>
        public static bool RemoveWebsite(string name)
        {
            ServerManager serverManager = null;
            try
            {
                serverManager = new ServerManager();
                // An unknown name makes the indexer return null and the Delete call throw, which
                // surfaces as false.
                serverManager.Sites[name].Delete();
                serverManager.CommitChanges();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (serverManager != null) serverManager.Dispose();
            }
        }

        /// <summary>
        ///     Removes application pool from IIS
        /// </summary>
        /// <param name="name">Name of the Application Pool</param>
        /// <returns>Returns if remove operation was completed successfully or not</returns>
        public static bool RemoveApplicationPool(string name)
        {
            ServerManager serverManager = null;
            try
            {
                serverManager = new ServerManager();
                // A missing pool throws the same way and is reported as false.
                serverManager.ApplicationPools[name].Delete();
                serverManager.CommitChanges();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (serverManager != null) serverManager.Dispose();
            }
        }

        /// <summary>
        ///     Removes application from under a website in IIS
        /// </summary>
        /// <param name="website">Name of the website</param>
        /// <param name="application">Name of the application</param>
        /// <returns>Returns if remove operation was completed successfully or not</returns>
        public static bool RemoveApplication(string website, string application)
        {
            ServerManager serverManager = null;
            try
            {
                serverManager = new ServerManager();
                var applications = serverManager.Sites[website].Applications;
                // The collection is copied first because removing from the live Applications
                // collection while enumerating it would invalidate the enumerator. Matching is on
                // the exact path "/" + application, which is case-sensitive.
                foreach (var inetApplication in applications.ToList())
                    if (inetApplication.Path == "/" + application)
                        applications.Remove(inetApplication);
                // Changes are committed even when nothing matched, so a missing application still
                // returns true.
                serverManager.CommitChanges();
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (serverManager != null) serverManager.Dispose();
            }
        }

        /// <summary>
        /// Removes any binding from all websites that contain specified binding string
        /// </summary>
        /// <param name="binding">Specifies binding, including ip:port:host specification</param>
        /// <returns>Returns if remove operation was completed successfully or not</returns>
        public static bool ClearBindingFromAllWebsites(string binding)
        {
            ServerManager serverManager = null;
            try
            {
                serverManager = new ServerManager();
                var stopWebsite = false;
                foreach (var site in serverManager.Sites)
                {
                    var bindings = site.Bindings;
                    var matchingBindings = bindings.Where(b => b.BindingInformation.Contains(binding)).ToList();
                    // A site without the binding is left as it is, and keeps running.
                    if (matchingBindings.Count == 0) continue;
                    foreach (var inetBinding in matchingBindings)
                        bindings.Remove(inetBinding);
                    // A site with no bindings is not accepted, so a placeholder HTTP binding on
                    // port 9090 is added.
                    if (bindings.Count == 0)
                    {
                        //cant be empty, pickup the MonitorMagicDefault nub binding
                        site.Bindings.Add("*:9090:","http");
                    }
                    // A site that lost a binding is stopped until restarted.
                    site.Stop();
                    stopWebsite = true;
                }
                // The flag is set for any site that lost a binding; with none nothing is written
                // and the call still returns true.
                if (stopWebsite) serverManager.CommitChanges();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (serverManager != null) serverManager.Dispose();
            }
        }

        /// <summary>
        ///     Creates an application pool with specified configuration
        /// </summary>
        /// <param name="name">Name of the application pool</param>
        /// <param name="configuration">Application pool configuration</param>
        /// <returns>Returns if operation was completed successfully or not</returns>
        public static bool CreateApplicationPool(string name, ApplicationPoolConfiguration configuration)
        {
            ServerManager serverManager = null;

            try
            {
                serverManager = new ServerManager();
                // Add throws if a pool of that name already exists, which returns false, so
                // callers should check ApplicationPoolExists first.
                var applicationPool = serverManager.ApplicationPools.Add(name);

                applicationPool.AutoStart = configuration.AutoStart;
                applicationPool.ManagedPipelineMode = configuration.ManagedPipelineMode;
                applicationPool.ManagedRuntimeVersion = configuration.ManagedRuntimeVersion;
                applicationPool.ProcessModel.IdentityType = configuration.IdentityType;
                applicationPool.ProcessModel.IdleTimeout = configuration.IdleTimeout;
                // Settings are applied only in memory until this commit; an exception before it
                // leaves IIS unchanged.
                applicationPool.Recycling.PeriodicRestart.Time = configuration.RestartTime;
                serverManager.CommitChanges();
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (serverManager != null) serverManager.Dispose();
            }
        }

        /// <summary>
        ///     Creates a website in IIS
        /// </summary>
        /// <param name="name">Name of the website</param>
        /// <param name="path">Directory where the website is located</param>
        /// <param name="applicationPool">Application pool of which the website should use</param>
        /// <param name="certificateHash">SSL certificate in hash form</param>
        /// <param name="ipAddress">IpAddress to use for https binding</param>
        /// <returns>Returns if operation was completed successfully or not</returns>
        public static bool CreateWebsite(string name, string path, string applicationPool, byte[] certificateHash,string ipAddress)
        {
            ServerManager serverManager = null;
            try
            {
                serverManager = new ServerManager();
                // An empty ipAddress binds to all addresses. This must produce the same string
                // ConflictPossible compares against, or conflict detection would miss sites this
                // method creates.
                var binding = string.IsNullOrEmpty(ipAddress) ? "*:443:" : ipAddress + ":443:";
                var site = serverManager.Sites.Add(name, binding, path, certificateHash);
                site.ApplicationDefaults.ApplicationPoolName = applicationPool;
                if (site.Limits != null)
                    site.Limits.ConnectionTimeout = new TimeSpan(0, 0, 15);

                var config = serverManager.GetApplicationHostConfiguration();
                var section = config.GetSection("system.webServer/security/access", name);
                // The flags value 8 is written at site level; CreateApplication writes the same
                // value per application path.
                section["sslFlags"] = 8;
                serverManager.CommitChanges();
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (serverManager != null) serverManager.Dispose();
            }
        }

        /// <summary>
        ///     Creates an application for a specific website in IIS
        /// </summary>
        /// <param name="website">Name of the website</param>
        /// <param name="alias">Alias of this application</param>
        /// <param name="path">Directory where the application is located</param>
        /// <param name="applicationPool">Application pool of which the website should use</param>
        /// <returns>Returns if operation was completed successfully or not</returns>
        public static bool CreateApplication(string website, string alias, string path, string applicationPool = null)
        {
            ServerManager serverManager = null;
            try
            {
                serverManager = new ServerManager();
                var new_app = serverManager.Sites[website].Applications.Add("/" + alias, path);
                if (!string.IsNullOrWhiteSpace(applicationPool))
                    new_app.ApplicationPoolName = applicationPool;

                // The application must be committed before its web configuration path can be
                // opened in the next steps.
                serverManager.CommitChanges();

                // For example, website "Default" and alias "app" give "/Default/app".
                var webconfig_path = string.Format("/{0}/{1}", website, alias);
                var config = serverManager.GetWebConfiguration(website, "/" + alias);

                // Set Default Document
                var defaultDocumentSection = config.GetSection("system.webServer/defaultDocument");
                var filesCollection = defaultDocumentSection.GetCollection("files");
                ConfigurationElement addElement = filesCollection.CreateElement("add");

                addElement["value"] = "index.html";
                // The files collection is cleared after the element is created but before it is
                // added, so index.html becomes the only default document.
                filesCollection.Clear();
                filesCollection.Add(addElement);

                var section = config.GetSection("system.webServer/security/access", webconfig_path);
                section["sslFlags"] = 8;

                serverManager.CommitChanges();

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (serverManager != null) serverManager.Dispose();
            }
        }

        /// <summary>
        ///     Start a website in IIS
        /// </summary>
        /// <param name="website">Name of the website</param>
        /// <returns>Returns if operation was completed successfully or not</returns>
        public static bool StartWebsite(string website)
        {
            ServerManager serverManager = null;
            try
            {
                serverManager = new ServerManager();
                // This makes up to 6 attempts with a 5 second pause after each failure, so roughly
                // 30 seconds in the worst case before giving up with false. The same ServerManager
                // instance is reused on every retry.
                for (var i = 0; i < 6; i++)
                    try
                    {
                        var site = serverManager.Sites[website];
                        // Start is skipped for a site that is already started, so the call is
                        // idempotent and returns true.
                        if (site.State != ObjectState.Started)
                            site.Start();
                        serverManager.CommitChanges();
                        return true;
                    }
                    catch
                    {
                        // WEBSERVER NEW-178: while a Site has state Starting, the underlying call to the ServerManager.ObjectState hangs after the first call succeeds.
                        //            This object is disposed. Cannot access a disposed object.
                        //            Object name: 'Microsoft.Web.Administration.Site'.
                        //            at Microsoft.Web.Administration.Site.get_State()
                        // So keep trying until its no longer starting.
                        // It looks like there is no recovery from this point, so wait and hope it eventually resolves itself.
                        System.Threading.Thread.Sleep(5000);
                    }

                // Running out of retries returns false without writing to the log; only exceptions
                // outside the loop are logged.
                return false;
            }
            catch (Exception e)
            {
                Logger.Instance.LogError(
                    "IIS Website failed to start: " + e.Message + e.StackTrace.Replace("\n", " "),
                    "StartWebsite", EventCode.IISStartError);
                return false;
            }
            finally
            {
                if (serverManager != null) serverManager.Dispose();
            }
        }

        /// <summary>
        ///     Start an application pool in IIS
        /// </summary>
        /// <param name="pool">Name of the application pool</param>
        /// <returns>Returns if operation was completed successfully or not</returns>
        public static bool StartApplicationPool(string pool)
        {
            ServerManager serverManager = null;
            try
            {
                serverManager = new ServerManager();
                // This uses the same 6 tries with a 5 second wait as StartWebsite.
                for (var i = 0; i < 6; i++)
                    try
                    {
                        var applicationPool = serverManager.ApplicationPools[pool];
                        if (applicationPool.State != ObjectState.Started)
                            applicationPool.Start();
                        serverManager.CommitChanges();
                        return true;
                    }
                    catch
                    {
                        // WEBSERVER NEW-178: while a Site has state Starting, the underlying call to the ServerManager.ObjectState hangs after the first call succeeds.
                        //            This object is disposed. Cannot access a disposed object.
                        //            Object name: 'Microsoft.Web.Administration.Site'.
                        //            at Microsoft.Web.Administration.Site.get_State()
                        // So keep trying until its no longer starting.
                        // It looks like there is no recovery from this point, so wait and hope it eventually resolves itself.
                        System.Threading.Thread.Sleep(5000);
                    }

                // Exhausted retries return false with nothing logged.
                return false;
            }
            catch (Exception e)
            {
                Logger.Instance.LogError(
                    "IIS Application pool failed to start: " + e.Message + e.StackTrace.Replace("\n", " "),
                    "StartApplicationPool", EventCode.IISStartError);
                return false;
            }
            finally
            {
                if (serverManager != null) serverManager.Dispose();
            }
        }

        /// <summary>
        ///     Checks if a website exists in IIS
        /// </summary>
        /// <param name="name">Name of the website</param>
        /// <returns>Returns True if it already exist</returns>
        public static bool WebsiteExists(string name)
        {
            try
            {
                // When enumeration fails, Any throws, and that exception is caught here as "does
                // not exist".
                return EnumerateWebsites().Any(w => w.Name == name);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        ///     Checks if a application pool exists in IIS
        /// </summary>
        /// <param name="name">Name of the application pool</param>
        /// <returns>Returns True if it already exist</returns>
        public static bool ApplicationPoolExists(string name)
        {
            try
            {
                // A failed pool enumeration is handled the same way and reads as "does not exist".
                return EnumerateApplicationPools().Any(p => p.Name == name);
            }
            catch
            {
                return false;
            }
        }
    }
}
