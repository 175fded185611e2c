// Stand-in for the Windows service control manager on this machine, where mono's
// ServiceController.GetServices() is not implemented: it lists the service table
// $STUB_STATE/services, one file per service named after its display name and holding
// Running or Stopped, as stubs/cmd.exe's `net start` / `net stop` write them.
using System.IO;
using System.Linq;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4
    }

    public class ServiceController
    {
        public string DisplayName { get; private set; }

        public ServiceControllerStatus Status { get; private set; }

        public static ServiceController[] GetServices()
        {
            string table = Path.Combine(Environment.GetEnvironmentVariable("STUB_STATE"), "services");
            if (!Directory.Exists(table))
            {
                return new ServiceController[0];
            }
            return Directory.GetFiles(table).Select(file => new ServiceController
            {
                DisplayName = Path.GetFileName(file),
                Status = (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), File.ReadAllText(file).Trim())
            }).ToArray();
        }
    }
}
