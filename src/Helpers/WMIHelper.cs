using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace ELLEDEX.Monitor.Installer.Helpers
{
    /// <summary>
    /// Helper methods to query the Windows Management Instrumentation.
    /// </summary>
    internal static class WMIHelper
    {
        /// <summary>
        /// Runs the given WMI query and returns the properties of all found objects.
        /// </summary>
        /// <param name="query">The WMI query to be run</param>
        /// <returns>The properties of the found objects or null if the query failed</returns>
        public static IEnumerable<PropertyData> QueryWMI(string query)
        {
            // Returns a flat list with the properties of every object found; the object each
            // property came from is lost.
            ManagementObjectCollection results = null;
            ManagementObjectSearcher searcher = null;
            var properties = new List<PropertyData>();

            try
            {
                searcher = new ManagementObjectSearcher(query);
                results = searcher.Get();

                // The list is built fully here, before finally disposes the collection that the
                // properties come from.
                properties.AddRange(results.OfType<ManagementObject>()
                    .Select(item => item.Properties)
                    .SelectMany(innerItem => innerItem.OfType<PropertyData>()));

                return properties;
            }
            catch
            {
                // Null means the query failed; an empty list means it ran and found nothing.
                return null;
            }
            finally
            {
                if (results != null)
                {
                    results.Dispose();
                }

                if (searcher != null)
                {
                    searcher.Dispose();
                }
            }
        }
    }
}
