/*
 * Installs, removes or runs a Windows service named by the static fields, with the choice made by
 * the command-line arguments Main receives. Installation and removal call the Service Control
 * Manager through the advapi32 declarations, using the access-right and type constants declared
 * beside them. Removal first stops the service through ServiceController. Each maintenance method
 * opens a manager handle, performs one create or delete, closes its handles and returns on
 * success. Failures, including exceptions, fall through to a console message that closes any
 * manager handle that was opened. With no argument, or more than one, a Service instance is handed
 * to ServiceBase.Run to be driven by the Service Control Manager.
 */
using System;
using System.Management;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;
using System.ServiceProcess;
using System.Windows.Forms;
using obdaNo.Serv.Interface;
using obdaNo.Serv.Library;
using obdaNo.Serv.Main;

namespace obdaNo.Serv.Service
{
    public class Program
    {

        // Windows service function parameter constant
        public const uint STANDARD_RIGHTS_REQUIRED = 0xF0000;
        public const uint SC_MANAGER_CONNECT = 0x00001;
        public const uint SC_MANAGER_CREATE_SERVICE = 0x00002;
        public const uint SC_MANAGER_ENUMERATE_SERVICE = 0x00004;
        public const uint SC_MANAGER_LOCK = 0x00008;
        public const uint SC_MANAGER_QUERY_LOCK_STATUS = 0x00010;
        public const uint SC_MANAGER_MODIFY_BOOT_CONFIG = 0x00020;
        /// <summary>
        /// STANDARD_RIGHTS_REQUIRED combined with the six manager rights above: 0xF0000 | 0x3F
        /// gives 0xF003F.
        /// </summary>
        public const uint SC_MANAGER_ALL_ACCESS = 0xF003F;
        public const uint SERVICE_QUERY_CONFIG = 0x00001;
        public const uint SERVICE_CHANGE_CONFIG = 0x00002;
        public const uint SERVICE_QUERY_STATUS = 0x00004;
        public const uint SERVICE_ENUMERATE_DEPENDENTS = 0x00008;
        public const uint SERVICE_START = 0x00010;
        public const uint SERVICE_STOP = 0x00020;
        public const uint SERVICE_PAUSE_CONTINUE = 0x00040;
        public const uint SERVICE_INTERROGATE = 0x00080;
        public const uint SERVICE_USER_DEFINED_CONTROL = 0x00100;
        /// <summary>
        /// Likewise STANDARD_RIGHTS_REQUIRED with the nine service rights from 0x1 to 0x100:
        /// 0xF0000 | 0x1FF gives 0xF01FF.
        /// </summary>
        public const uint SERVICE_ALL_ACCESS = 0xF01FF;
        public const uint GENERIC_ALL = 0x10000000;
        public const uint GENERIC_EXECUTE = 0x20000000;
        public const uint GENERIC_WRITE = 0x40000000;
        public const uint GENERIC_READ = 0x80000000;
        public const uint ACCESS_SYSTEM_SECURITY = 0x1000000;
        public const uint DELETE = 0x10000;
        public const uint READ_CONTROL = 0x20000;
        public const uint WRITE_DAC = 0x40000;
        public const uint WRITE_OWNER = 0x80000;
        public const uint SERVICE_KERNEL_DRIVER = 0x00000001;
        public const uint SERVICE_FILE_SYSTEM_DRIVER = 0x00000002;
        public const uint SERVICE_ADAPTER = 0x00000004;
        public const uint SERVICE_RECOGNIZER_DRIVER = 0x00000008;
        /// <summary>
        /// Union of the kernel, file system and recognizer driver bits: 0x1 | 0x2 | 0x8 = 0xB.
        /// </summary>
        public const uint SERVICE_DRIVER = 0x0000000B;
        public const uint SERVICE_WIN32_OWN_PROCESS = 0x00000010;
        public const uint SERVICE_WIN32_SHARE_PROCESS = 0x00000020;
        /// <summary>
        /// Union of the own-process and share-process bits: 0x10 | 0x20 = 0x30.
        /// </summary>
        public const uint SERVICE_WIN32 = 0x00000030;
        public const uint SERVICE_INTERACTIVE_PROCESS = 0x00000100;
        /// <summary>
        /// Every type bit together: 0x30 | 0xB | 0x4 | 0x100 = 0x13F.
        /// </summary>
        public const uint SERVICE_TYPE_ALL = 0x0000013F;
        /// <summary>
        /// Start types are plain values, not flags, so exactly one is passed per service.
        /// </summary>
        public const uint SERVICE_BOOT_START = 0x00000000;
        public const uint SERVICE_SYSTEM_START = 0x00000001;
        public const uint SERVICE_AUTO_START = 0x00000002;
        public const uint SERVICE_DEMAND_START = 0x00000003;
        public const uint SERVICE_DISABLED = 0x00000004;
        public const uint SERVICE_ERROR_IGNORE = 0x00000000;
        public const uint SERVICE_ERROR_NORMAL = 0x00000001;
        public const uint SERVICE_ERROR_SEVERE = 0x00000002;
        public const uint SERVICE_ERROR_CRITICAL = 0x00000003;
        /// <summary>
        /// Control codes are sequential values sent one at a time, not combinable flags.
        /// </summary>
        public const uint SERVICE_CONTROL_STOP = 0x00000001;
        public const uint SERVICE_CONTROL_PAUSE = 0x00000002;
        public const uint SERVICE_CONTROL_CONTINUE = 0x00000003;
        public const uint SERVICE_CONTROL_INTERROGATE = 0x00000004;
        public const uint SERVICE_CONTROL_SHUTDOWN = 0x00000005;
        public const uint SERVICE_CONTROL_PARAMCHANGE = 0x00000006;
        public const uint SERVICE_CONTROL_NETBINDADD = 0x00000007;
        public const uint SERVICE_CONTROL_NETBINDREMOVE = 0x00000008;
        public const uint SERVICE_CONTROL_NETBINDENABLE = 0x00000009;
        public const uint SERVICE_CONTROL_NETBINDDISABLE = 0x0000000A;

        // Windows service function import
        [System.Runtime.InteropServices.DllImport("advapi32.dll"
             , CharSet = System.Runtime.InteropServices.CharSet.Auto
             , SetLastError = true
         )]
        public static extern IntPtr OpenSCManager(
            string lpMachineName
          , string lpDatabaseName
          , uint dwDesiredAccess
        );

        /// <summary>
        /// Every handle returned by OpenSCManager, OpenService or CreateService is closed through
        /// this call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("advapi32.dll"
            , CharSet = System.Runtime.InteropServices.CharSet.Auto
            , SetLastError = true
        )]
        public static extern bool CloseServiceHandle(
            IntPtr hSCObject
        );

        [System.Runtime.InteropServices.DllImport("advapi32.dll"
            , CharSet = System.Runtime.InteropServices.CharSet.Auto
            , SetLastError = true
        )]
        public static extern IntPtr OpenService(
            IntPtr hSCManager
            , string lpServiceName
            , uint dwDesiredAccess
        );

        /// <summary>
        /// Returns zero on failure; a null lpServiceStartName runs the service under the
        /// LocalSystem account.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("advapi32.dll"
            , CharSet = System.Runtime.InteropServices.CharSet.Auto
            , SetLastError = true
        )]
        public static extern IntPtr CreateService(
            IntPtr hSCManager
            , string lpServiceName
            , string lpDisplayName
            , uint dwDesiredAccess
            , uint dwServiceType
            , uint dwStartType
            , uint dwErrorControl
            , string lpBinaryPathName
            , string lpLoadOrderGroup
            , int lpdwTagId
            , char[] lpDependencies
            , string lpServiceStartName
            , string lpPassword
        );

        /// <summary>
        /// A nonzero result means the service was marked for deletion; the manager removes it once
        /// all open handles to it are closed.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("advapi32.dll"
            , CharSet = System.Runtime.InteropServices.CharSet.Auto
            , SetLastError = true
        )]
        public static extern int DeleteService(
            IntPtr hService
        );

        [System.Runtime.InteropServices.DllImport("advapi32.dll"
            , CharSet = System.Runtime.InteropServices.CharSet.Auto
            , SetLastError = true
        )]
        public static extern bool StartService(
            IntPtr hService
            , uint dwNumServiceArgs
            , string lpServiceArgVectors
        );

        // Windows service definition
        public enum State
        {
            /// <summary>
            /// Values equal the native service state codes, so they can be stored directly in
            /// SERVICE_STATUS.currentState.
            /// </summary>
            SERVICE_STOPPED          = 0x00000001,
            SERVICE_START_PENDING    = 0x00000002,
            SERVICE_STOP_PENDING     = 0x00000003,
            SERVICE_RUNNING          = 0x00000004,
            SERVICE_CONTINUE_PENDING = 0x00000005,
            SERVICE_PAUSE_PENDING    = 0x00000006,
            SERVICE_PAUSED           = 0x00000007
        }

        /// <summary>
        /// Seven 32-bit fields in the order of the native SERVICE_STATUS that SetServiceStatus
        /// reads by reference; reordering or resizing a field breaks that layout.
        /// </summary>
        public struct SERVICE_STATUS
        {
            public int serviceType;
            public State currentState;
            public int controlsAccepted;
            public int win32ExitCode;
            public int serviceSpecificExitCode;
            public int checkPoint;
            public int waitHint;
        }

        static string serviceName = "obdaNoService"; // register service name
        static string displayName = "Alririo obdaNo Service"; // service display name
        /// <summary>
        /// Comma-separated service names; InstallService turns each comma into a NUL before passing
        /// the list on.
        /// </summary>
        static string dependency  = ""; // service dependencies
        /// <summary>
        /// Joined to the folder of the running executable to form the binary path, so installation
        /// must run from the directory holding this file.
        /// </summary>
        static string exeName     = "obdaNoServ.exe"; // program exec name

        [System.Runtime.InteropServices.DllImport("ADVAPI32.DLL", EntryPoint = "SetServiceStatus")]
        public static extern bool SetServiceStatus(IntPtr hServiceStatus, ref SERVICE_STATUS lpServiceStatus);

        /// <summary>
        /// Create windows service
        /// </summary>
        public static void InstallService()
        {
            // Declared outside the try so the failure path after the catch can still close it.
            IntPtr scManager = IntPtr.Zero;

            try
            {
                // Null machine and database names select the local machine's active database; only
                // the create right is requested.
                scManager = OpenSCManager(
                    null, 
                    null,
                    SC_MANAGER_CREATE_SERVICE 
                );

                if (!scManager.Equals(IntPtr.Zero))
                {
                    // For example "A,B" becomes A, NUL, B, the NUL-separated form the native call
                    // reads.
                    char[] charDependency = dependency.ToCharArray();

                    for (int i = 0; i < charDependency.Length; i++)
                        if (charDependency[i] == ',')
                            charDependency[i] = '\0';

                    // Registered as an own-process, auto-start service with normal error control
                    // and string.Empty as the password.
                    IntPtr schService = CreateService(
                        scManager
                        , serviceName
                        , displayName
                        , SERVICE_ALL_ACCESS
                        , SERVICE_WIN32_OWN_PROCESS
                        , SERVICE_AUTO_START
                        , SERVICE_ERROR_NORMAL
                        , Application.StartupPath + @"\" + exeName
                        , null
                        , 0
                        , charDependency
                        , null
                        , string.Empty
                    );

                    // Zero means creation failed, for example because the name is already
                    // registered, and control falls through to the message.
                    if (!schService.Equals(IntPtr.Zero))
                    {
                        CloseServiceHandle(schService);
                        CloseServiceHandle(scManager);
                        // The success path leaves here, so the message below is printed only after
                        // a failure or exception.
                        return;
                    }
                }
            }
            catch
            {
            }

            Console.WriteLine("The service " + serviceName + " was not installed.");
            // Only the manager handle can be open here, since a created service handle is closed
            // on the success path.
            if (!scManager.Equals(IntPtr.Zero))
                CloseServiceHandle(scManager);
        }

        /// <summary>
        /// Remove windows service
        /// </summary>
        public static void UninstallService()
        {
            IntPtr scManager = IntPtr.Zero;

            try
            {
                bool isStopped = false;

                // If no service with this name exists, reading Status throws and the catch reports
                // the service as not removed.
                ServiceController sc = new ServiceController(serviceName);

                if (sc != null)
                {
                    if (sc.Status.Equals(ServiceControllerStatus.Stopped))
                    {
                        isStopped = true;
                    }
                    else if (sc.Status.Equals(ServiceControllerStatus.Paused))
                    {
                        // A paused service is resumed before stopping, and only when both
                        // operations are supported; otherwise it is left registered.
                        if (sc.CanPauseAndContinue && sc.CanStop)
                        {
                            sc.Continue();
                            // Stop sends the request without waiting for the Stopped state before
                            // deletion continues.
                            sc.Stop();
                            isStopped = true;
                        }
                    }
                    else if (sc.CanStop && sc.Status.Equals(ServiceControllerStatus.Running))
                    {
                        sc.Stop();
                        isStopped = true;
                    }

                    sc.Close();
                    sc.Dispose();
                }

                // Pending states, and running services that cannot stop, leave isStopped false, so
                // nothing is deleted.
                if (isStopped)
                {
                    // Write access on the manager plus DELETE on the service are the rights
                    // DeleteService needs.
                    scManager = OpenSCManager(null, null, GENERIC_WRITE);

                    if (!scManager.Equals(IntPtr.Zero))
                    {
                        IntPtr schService = OpenService(scManager, serviceName, DELETE);

                        if (!schService.Equals(IntPtr.Zero))
                        {
                            DeleteService(schService);
                            CloseServiceHandle(schService);
                            CloseServiceHandle(scManager);
                            return;
                        }
                    }
                }
            }
            catch
            {
            }

            Console.WriteLine("The service " + serviceName + " was not removed.");
            if (!scManager.Equals(IntPtr.Zero))
                CloseServiceHandle(scManager);
        }

        /// <summary>
        /// Main entry
        /// </summary>
        private static void Main(string[] args)
        {
            // Exactly one argument selects maintenance; the comparison is case-sensitive, so "/I"
            // or any other single argument does nothing and the process exits.
            if (args.Length == 1)
            {
                if (args[0].Equals("/i"))
                {
                    // create windows service
                    InstallService();
                }
                else if (args[0].Equals("/u"))
                {
                    // remove windows service
                    UninstallService();
                }
            }
            else
            {
                // implementation services
                ServiceBase[] ServicesToRun = new ServiceBase[] { new Service() };
                // Blocks until the service stops and works only when the process was started by
                // the Service Control Manager.
                ServiceBase.Run(ServicesToRun);
            }
        }
    }
}
