// Stand-in for the Windows service manager's System.ServiceProcess.ServiceController, which Mono
// leaves unimplemented on Linux; only what AutoLockProcess and obdaNoMenuPlugin call. A service is Running while a process
// runs the program that its ImagePath names, where Windows keeps it, and Stopped otherwise.
using System.ComponentModel;
using System.IO;
using Microsoft.Win32;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public class ServiceController : Component
    {
        private readonly string name;

        public ServiceController(string name)
        {
            this.name = name;
        }

        public ServiceControllerStatus Status
        {
            get
            {
                string image = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\" + name, "ImagePath", null) as string;
                if (image == null)
                    return ServiceControllerStatus.Stopped;
                string program = Path.GetFileName(image.Trim('"'));
                foreach (string process in Directory.GetDirectories("/proc"))
                {
                    string[] arguments;
                    try
                    {
                        arguments = File.ReadAllText(process + "/cmdline").Split('\0');
                    }
                    catch
                    {
                        // Not a process, or one that ended while it was read.
                        continue;
                    }
                    foreach (string argument in arguments)
                        if (string.Equals(Path.GetFileName(argument), program, StringComparison.OrdinalIgnoreCase))
                            return ServiceControllerStatus.Running;
                }
                return ServiceControllerStatus.Stopped;
            }
        }
    }
}
