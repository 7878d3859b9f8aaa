/*
 * Finds Windows services by exact service name using a case-sensitive comparison, searching every
 * installed service. It can test whether a service exists, test whether it is running, or start
 * it.
 */
namespace ELLEDEX.Monitor.Installer.Helpers
{
    using System.Linq;
    using System.ServiceProcess;

    static class ServiceHelper
    {
        public static bool ServiceExists(string name)
        {
            return ServiceController.GetServices().Any(s => s.ServiceName == name);
        }

        public static bool StartService(string name)
        {
            // Returns true once Start has been requested, without waiting for the service to reach
            // Running. Start throws if the service is already running.
            using (var service = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == name))
            {
                if (service == null) return false;
                service.Start();
                return true;
            }
        }
        
        public static bool ServiceIsRunning(string name)
        {
            using (var service = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == name))
            {
                if (service == null) return false;
                // A service that is still starting reports StartPending, so this returns false.
                return service.Status == ServiceControllerStatus.Running;
            }
        }
    }
}
