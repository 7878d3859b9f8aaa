// Stand-in for System.ServiceProcess (the Windows service control manager), which Mono does not
// implement. Services are the rows "name<TAB>status" of services.tsv in HOST_STANDIN_DIR; the
// msiexec stand-in adds and removes them, and Start marks a service as running.
namespace System.ServiceProcess
{
    using System.Linq;
    using HostStandIn;

    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4
    }

    public class ServiceController : IDisposable
    {
        private const string ServicesFile = "services.tsv";

        private ServiceController(string serviceName)
        {
            ServiceName = serviceName;
        }

        public string ServiceName { get; private set; }

        public ServiceControllerStatus Status
        {
            get
            {
                var row = HostState.ReadTable(ServicesFile).FirstOrDefault(r => r[0] == ServiceName);
                if (row == null) throw new InvalidOperationException("Service " + ServiceName + " was not found on computer '.'.");
                return row.Length > 1 ? (ServiceControllerStatus) Enum.Parse(typeof(ServiceControllerStatus), row[1]) : ServiceControllerStatus.Stopped;
            }
        }

        public static ServiceController[] GetServices()
        {
            return HostState.ReadTable(ServicesFile).Select(row => new ServiceController(row[0])).ToArray();
        }

        public void Start()
        {
            var rows = HostState.ReadTable(ServicesFile);
            var row = rows.FirstOrDefault(r => r[0] == ServiceName);
            if (row == null) throw new InvalidOperationException("Cannot start service " + ServiceName + " on computer '.'.");
            rows[rows.IndexOf(row)] = new[] { ServiceName, ServiceControllerStatus.Running.ToString() };
            HostState.WriteTable(ServicesFile, rows);
        }

        public void Dispose()
        {
        }
    }
}
