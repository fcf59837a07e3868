/*
 * Runs a Windows service that publishes one Main.Main object to local clients over a .NET Remoting
 * IPC channel. The constructor builds the channel once. OnStart resets the drive icon and removes
 * any channel already registered as obdaNoServ. It then creates the Main object if needed,
 * marshals it under the URI obdaNo as IeLockServ and registers the channel; OnStop disposes the
 * object and unregisters the channel. Session changes refresh the drive icon, custom command 201
 * goes to the Main object, and shutdown reports the stopped state directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ServiceProcess;
using System.ComponentModel;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using obdaNo.Serv.Main;
using obdaNo.Serv.Interface;
using obdaNo.Serv.Library;
using System.Management;
using System.Security.Principal;

namespace obdaNo.Serv.Service
{
    public class Service : ServiceBase
    {
        /// <summary>
        /// Single static start time shared by outputTimeStart and outputTimeEnd, so each Start must
        /// be closed by its End before the next Start begins, or the reported duration covers the
        /// wrong span.
        /// </summary>
        private static DateTime start = DateTime.Now;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            // 
            // Service
            // 
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "obdaNoService";
        }

        #endregion

        private static void outputTimeStart(string str)
        {
            start = DateTime.Now;
            DebugPrint.OutputInformation(string.Format("*** {0} Start ***", str));
        }

        private static void outputTimeEnd(string str)
        {
            // Elapsed time since the last outputTimeStart; a step lasting a quarter second prints
            // 250 milliseconds.
            DebugPrint.OutputInformation(string.Format("*** {0} End: {1} milliseconds ***", str, (DateTime.Now - start).TotalMilliseconds));
        }

        private IContainer       components    = null;
        private Main.Main           mainControl = null;
        private IpcChannel channel       = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public Service()
        {
            // Must be set for the runtime to call OnSessionChange on this service.
            CanHandleSessionChangeEvent = true;
            outputTimeStart("InitializeComponent");
            InitializeComponent();
            outputTimeEnd("InitializeComponent");

            outputTimeStart("Prepare IPC channel");
            
            IDictionary properties = new Hashtable();
            properties["name"]              = "ipc";
            properties["portName"]          = "obdaNoServ26";
            // Client connection attempts wait at most 500 milliseconds.
            properties["connectionTimeout"] = 500;
            // Only the built-in Users group may connect to the pipe; resolving its well-known SID
            // yields the group name in the system's own language.
            properties["authorizedGroup"] = ImpersonateUser.GetNameByWellKnownSidType(WellKnownSidType.BuiltinUsersSid);

            BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
            // Low filter level restricts which types the server formatter will deserialize from
            // client messages.
            serverProvider.TypeFilterLevel = TypeFilterLevel.Low;
            BinaryClientFormatterSinkProvider clientProvider = new BinaryClientFormatterSinkProvider();

            channel = new IpcChannel(
                properties, 
                clientProvider, 
                serverProvider
            );

            outputTimeEnd("Prepare IPC channel");
        }

        /// <summary>
        /// Windows service start entry
        /// </summary>
        protected override void OnStart(string[] args)
        {
            DebugPrint.OutputInformation("*** [OnStart] Start ***");

            ChangeDriveIcon.ResetDriveIcon();

            outputTimeStart("Unregister previos registered IPC channel");

            IChannel existentChannel = ChannelServices.GetChannel("obdaNoServ");
            if (existentChannel != null)
                ChannelServices.UnregisterChannel(existentChannel);

            outputTimeEnd("Unregister previos registered IPC channel");

            outputTimeStart("Prepare Main object");

            // Kept across a stop and start in the same process only until OnStop, which sets it to
            // null so the next OnStart creates a new one.
            if (mainControl == null)
                mainControl = new Main.Main();

            outputTimeEnd("Prepare Main object");
            
            outputTimeStart("Marshalling Main object");

            // The object is published before the channel starts listening, so the obdaNo URI
            // already exists when a client first connects.
            RemotingServices.Marshal(
                mainControl,
                "obdaNo",
                typeof(obdaNo.Serv.Interface.IeLockServ)
            );

            outputTimeEnd("Marshalling Main object");

            outputTimeStart("Register IPC channel");

            if (channel != null)
                ChannelServices.RegisterChannel(channel, false);

            outputTimeEnd("Register IPC channel");

            DebugPrint.OutputInformation("*** [OnStart] End ***");
        }

        /// <summary>
        /// Windows service stop entry
        /// </summary>
        protected override void OnStop()
        {
            DebugPrint.OutputInformation("*** [OnStop] Start ***");

            outputTimeStart("Dispose Main object");

            if (mainControl != null)
            {
                mainControl.Dispose();
                mainControl = null;
            }

            outputTimeEnd("Dispose Main object");

            outputTimeStart("Unregister registered IPC channel");

            if (channel != null)
                ChannelServices.UnregisterChannel(channel);

            outputTimeEnd("Unregister registered IPC channel");

            DebugPrint.OutputInformation("*** [OnStop] End ***");
        }

        protected override void OnCustomCommand(int command)
        {
            base.OnCustomCommand(command);
            // Command 201 asks the Main object to refresh the existing driver; any other code
            // reaches only the base handler.
            if(command == 201)
            {
                mainControl.byPassRefreshExistentDriver();
            }
        }

        protected override void OnShutdown()
        {
            // Reports SERVICE_STOPPED with exit code zero to the service control manager through
            // the Program wrapper, then lets the base class finish shutdown.
            Program.SERVICE_STATUS serviceStatus = new Program.SERVICE_STATUS();
            serviceStatus.serviceType = (int)(Program.SERVICE_WIN32_OWN_PROCESS | Program.SERVICE_INTERACTIVE_PROCESS);
            serviceStatus.currentState = Program.State.SERVICE_STOPPED;
            serviceStatus.win32ExitCode = 0;

            Program.SetServiceStatus(this.ServiceHandle, ref serviceStatus);
            base.OnShutdown();
        }

        /// <summary>
        /// Deal with session change event
        /// </summary>
        protected override void OnSessionChange(SessionChangeDescription changeDescription)
        {
            DebugPrint.OutputInformation("protected override void OnSessionChange(SessionChangeDescription changeDescription)");
            // Any exception from the icon refresh is swallowed, so the base session handling
            // always runs.
            try
            {
                DebugPrint.OutputInformation("StartToLaunchAutoLockProcess();");
                ChangeDriveIcon.RefreshDriveIcon();

                DebugPrint.OutputInformation("StartToLaunchAutoLockProcess() Finished");
            }
            catch (Exception)
            {
            }
            base.OnSessionChange(changeDescription);
        }
    }
}
