using System;
using System.Diagnostics;
using System.Reflection;   
using System.Runtime.InteropServices;
using System.Threading;
using Framework.Library;
using Framework.Utility;

namespace ellaVia
{
    public class SingleInstance : IDisposable
    {
        // Windows API calls for bringing running app to foreground
        private const int SW_NORMAL = 1;

        private const int SW_RESTORE = 9;

        [DllImport("user32.dll", EntryPoint = "IsIconic")]
        public static extern bool IsIconic(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ShowWindowAsync")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        private Mutex singleInstMutex = null;

        private bool created = false;

        public SingleInstance(string id)
        {
            singleInstMutex = new Mutex(true, string.Format("{0}{1}", Assembly.GetExecutingAssembly().GetName().Name, id), out created);
        }

        /// <summary>
        /// Destructor: runs on the finalizer thread, which never owns the mutex, so it only closes
        /// the handle (none when the constructor failed)
        /// </summary>
        ~SingleInstance()
        {
            singleInstMutex?.Close();
        }

        /// <summary>
        /// Release resource
        /// </summary>
        public void Dispose()
        {
            ReleaseMutex();
            singleInstMutex.Close();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Release mutex
        /// </summary>
        private void ReleaseMutex()
        {
            if (created)
            {
                singleInstMutex.ReleaseMutex();
                created = false;
            }
        }

        /// <summary>
        /// Check if it is first instance
        /// </summary>
        public bool IsSingleInstance
        {
            get { return (created); }
        }

        /// <summary>
        /// Bring process to top
        /// </summary>
        public void RaiseProcess()
        {
            Process currentProcess = Process.GetCurrentProcess();
            string exeName = Assembly.GetEntryAssembly().GetName().Name;
            foreach (Process process in Process.GetProcessesByName(exeName))
            {
                IntPtr hWnd = process.MainWindowHandle;

                // If iconic, we really need to restore the window
                // "restored" here means the window is shown as it was
                // prior to being minimized.
                if (IsIconic(hWnd))
                {
                    ShowWindowAsync(hWnd, SW_RESTORE);
                }

                // Bring it to the foreground
                SetForegroundWindow(hWnd);
                process.Dispose();
            }
            currentProcess.Dispose();

            try
            {
                Registry registry = new Registry();
                Microsoft.Win32.RegistryKey SubKey = registry.OpenSubKey(Framework.Library.Enum.RegistryRoot.LocalMachine, @"SOFTWARE\alririo\Empowering Technology 3.0\Framework\Plugins\obdaNo", false);
                if (null != SubKey)
                {
                    if (null != SubKey.GetValue("PwdDlgCaption"))
                    {
                        string caption = (string)SubKey.GetValue("PwdDlgCaption");
                        IntPtr hPst = FindWindow(null, caption);

                        if (hPst != System.IntPtr.Zero)
                        {
                            if (IsIconic(hPst))
                            {
                                ShowWindowAsync(hPst, SW_RESTORE);
                            }
                            SetForegroundWindow(hPst);
                        }
                    }
                    SubKey.Close();
                }
            }
            catch (Exception)
            { }
        }
    }
}
