/*
 * Runs as a hidden, off-screen form that locks or unlocks nine device types through a client
 * connection to a Windows service, triggered either by a global hotkey or by user idle time. The
 * constructor picks a UI culture and then, if the HKLM plugin settings ask for an auto-lock timer
 * or a hotkey, retries the service connection every two seconds, subscribes to the client's
 * events, prepares a one-second polling timer and registers the hotkey on this window. WndProc
 * handles the hotkey: when all nine types are locked it has the password checked, either by
 * posting a message to a main UI window whose handle is stored in the registry or with its own
 * dialog, and then unlocks; otherwise it locks all. ChangeStateCount is shared by WndProc and the
 * LockStatusChanged handler: it is raised before a hotkey lock or unlock and lowered once per
 * status event, and hotkeys are ignored while it is above zero. Setting changes pushed by the
 * service reload the timer in place or restart the application.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using obdaNo.Client;
using obdaNo.Serv.Interface;
using Microsoft.Win32;
using Registry = Microsoft.Win32.Registry;
using Framework.Library.Enum;
using Framework.PasswordCenter;
using Framework.Utility;
using Framework.PasswordCenter.Dialog;
using System.ServiceProcess;

namespace AutoLockProcess
{
    /// <summary>
    /// The window exists to own the hotkey registration and receive WM_HOTKEY; it is kept
    /// zero-sized, borderless, off-screen and out of the taskbar, and it hides itself on
    /// activation.
    /// </summary>
    public class AutoLockProcess : Form
    {
        /// <summary>
        /// Managed layout of the Win32 LASTINPUTINFO structure. cbSize must hold the structure size
        /// before GetLastInputInfo is called, and dwTime receives the tick count of the last input
        /// event.
        /// </summary>
        internal struct Win32LastInputInfo
        {
            internal uint cbSize;
            internal uint dwTime;

            /// <summary>
            /// Two uint fields, so this is 8; SetAutoLockTimer copies it into
            /// lastInputBuffer.cbSize.
            /// </summary>
            internal static readonly int SizeOf = Marshal.SizeOf(typeof(Win32LastInputInfo));
        }

        /// <summary>
        /// Queues a message to another window and returns without waiting for it to be handled;
        /// WndProc uses it to hand the password check to the main UI window.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int PostMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);

        [DllImport("user32.dll")] private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)] private static extern int FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)] private static extern  bool SetForegroundWindow(IntPtr hWnd);

        private static ServiceController sc = new ServiceController("obdaNoService");

        /// <summary>
        /// Custom message number that WndProc posts, with wParam 2, to the main UI window so that
        /// window runs the password check instead of this process.
        /// </summary>
        public const int ShowCheckPWDMSG = 0x4243;
        public const int LockAll = 0x1;
        public const int UnlockAll = 0x2;
        /// <summary>
        /// Windows posts this message to the registering window when the combination set up in
        /// SetHotKey is pressed; WndProc handles no other message.
        /// </summary>
        private const uint WM_HOTKEY = 0x0312;
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_MAXIMIZE = 0xF030;

        /// <summary>
        /// Standard Win32 show-window command numbers; SW_MAX equals the highest of them.
        /// </summary>
        public const int SW_HIDE = 0;
        public const int SW_SHOWNORMAL = 1;
        public const int SW_NORMAL = 1;
        public const int SW_SHOWMINIMIZED = 2;
        public const int SW_SHOWMAXIMIZED = 3;
        public const int SW_MAXIMIZE = 3;
        public const int SW_SHOWNOACTIVATE = 4;
        public const int SW_SHOW = 5;
        public const int SW_MINIMIZE = 6;
        public const int SW_SHOWMINNOACTIVE = 7;
        public const int SW_RESTORE = 9;
        public const int SW_SHOWDEFAULT = 10;
        public const int SW_FORCEMINIMIZE = 11;
        public const int SW_MAX = 11;

        /// <summary>
        /// Standard Win32 insert-after handles for SetWindowPos.
        /// </summary>
        public const int HWND_TOPMOST = -1;
        public const int HWND_NOTOPMOST = -2;
        public const int HWND_TOP = 0;

        /// <summary>
        /// Standard SetWindowPos flags; each is a single bit, so they combine with bitwise OR.
        /// </summary>
        public const int SWP_NOSIZE = 0x0001;
        public const int SWP_NOMOVE = 0x0002;
        public const int SWP_NOZORDER = 0x0004;
        public const int SWP_NOREDRAW = 0x0008;
        public const int SWP_NOACTIVATE = 0x0010;
        public const int SWP_FRAMECHANGED = 0x0020;  /* The frame changed: send WM_NCCALCSIZE */
        public const int SWP_SHOWWINDOW = 0x0040;
        public const int SWP_HIDEWINDOW = 0x0080;
        public const int SWP_NOCOPYBITS = 0x0100;
        public const int SWP_NOOWNERZORDER = 0x0200;  /* Don't do owner Z ordering */
        public const int SWP_NOSENDCHANGING = 0x0400;  /* Don't send WM_WINDOWPOSCHANGING */
        

        /// <summary>
        /// Registers a system-wide hotkey for hWnd, so WM_HOTKEY arrives in that window's message
        /// loop; it returns false when the combination cannot be taken, for example when another
        /// window already holds it.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern System.Boolean RegisterHotKey(
            System.IntPtr hWnd,        //窗口句柄
            System.Int32 id,        //热键ID
            System.Int32 fsModifiers,    //组合键
            System.Int32 vlc                //热键QC
            );
        /// <summary>
        /// Removes the registration made with the same hWnd and id and returns false when there is
        /// none; SetHotKey only logs that case.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern System.Boolean UnregisterHotKey(
            System.IntPtr hWnd,        //窗口句柄
            System.Int32 id        //热键ID
            );

        /// <summary>
        /// Compared with this.Handle in WndProc to see whether this form is already in front.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Read right after a hotkey call fails so the failure code can be logged.
        /// </summary>
        [DllImport("kernel32.dll")] 
        private static extern int GetLastError();

        /// <summary>
        /// Fills plii.dwTime with the tick count, in milliseconds, of the last keyboard or mouse
        /// input in the session.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        internal static extern bool GetLastInputInfo(out Win32LastInputInfo plii);

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TextBox textBox4;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a zero-size, borderless form at (-500, -500) that never appears in the taskbar,
        /// so the window can receive messages without being seen; Activated is wired to the handler
        /// that hides it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoLockProcess));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(127, 42);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 22);
            this.textBox1.TabIndex = 0;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(127, 86);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(100, 22);
            this.textBox2.TabIndex = 1;
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(127, 138);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(100, 22);
            this.textBox3.TabIndex = 2;
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(127, 188);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(100, 22);
            this.textBox4.TabIndex = 3;
            // 
            // AutoLockProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(0, 0);
            this.Controls.Add(this.textBox4);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(-500, -500);
            this.Name = "AutoLockProcess";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Activated += new System.EventHandler(this.AutoLockProcess_Activated);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Last dwTime read from GetLastInputInfo; a different value on a later tick means new
        /// input has arrived.
        /// </summary>
        uint LastInputTime = 0;
        /// <summary>
        /// Count of consecutive one-second ticks with no new input, compared with autoLocktime.
        /// </summary>
        uint IdleTime = 0;
        /// <summary>
        /// With no SynchronizingObject set, Elapsed fires every 1000 ms on a thread-pool thread,
        /// not on the form's UI thread.
        /// </summary>
        System.Timers.Timer AutoLockPollingTimer = new System.Timers.Timer(1000);
        Win32LastInputInfo lastInputBuffer = new Win32LastInputInfo();
        /// <summary>
        /// True only while the registry AutoLockState is "true"; when false, each tick only resets
        /// IdleTime.
        /// </summary>
        bool bAutoLockStatus = false;
        /// <summary>
        /// Idle limit in seconds, the registry minutes times 60; it stays 1 when AutoLockTime is
        /// absent.
        /// </summary>
        int autoLocktime = 1;
        /// <summary>
        /// Modifier and key values passed to RegisterHotKey; SetHotKey overwrites them from the
        /// registry when both values exist there.
        /// </summary>
        int iHotKeyModifiers = 1111;
        int iHotKeyData = 1111;
        /// <summary>
        /// Set while a hotkey press is being handled, so a press that arrives while the password
        /// dialog's modal loop is still dispatching messages is not handled a second time.
        /// </summary>
        private bool bShowPWDDialog = false;

        /// <summary>
        /// Connection to the device-lock service; the constructor creates it only when
        /// CheckProcessShouldStart is true, and every lock query and command goes through it.
        /// </summary>
        public obdaNo.Client.Client client = null;

        /// <summary>
        /// Log file in the public Documents folder; nothing is written unless bShowLog is on.
        /// </summary>
        string strLogFileName = Environment.ExpandEnvironmentVariables("%PUBLIC%") + "\\Documents\\Log\\obdaNoAutoLockProcess.txt";
        string strLogDir = Environment.ExpandEnvironmentVariables("%PUBLIC%") + "\\Documents\\Log\\";

        /// <summary>
        /// Stays false until bCheckLogState runs, so log calls made before it, such as the first
        /// CheckProcessShouldStart, write nothing.
        /// </summary>
        bool bShowLog = false;
        /// <summary>
        /// Status events still expected after a hotkey lock or unlock. Example: with 4 of 9 types
        /// locked, a hotkey sets it to 9 - 4 = 5 and calls LockAllDevices; five LockStatusChanged
        /// events bring it back to 0, and only then is the hotkey handled again.
        /// </summary>
        public int ChangeStateCount = 0;
        private UIStyle curUIStyle = eAPHelper.GetCurrentUITheme();
        /// <summary>
        /// Closed and cleared by both the closing and the disposed handler; each checks for null
        /// first, so whichever runs second skips it.
        /// </summary>
        private EventWaitHandle passwdMutex;

        /// <summary>
        /// Blocks until the service connection succeeds: ClientLogon is retried every two seconds
        /// while the client is not connected. Only an exception leaves the loop without a
        /// connection; it is logged, and the form then runs with no client events, timer or hotkey.
        /// </summary>
        public AutoLockProcess()
        {
            string cultureName = eAPHelper.GetCurrentUICulture().ToString();
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(cultureName);

            // A neutral culture's parent is the invariant culture, whose name is empty, so the
            // culture itself is used; a specific culture such as en-US is replaced by its parent,
            // en.
            if (culture.Parent.ToString().Length == 0)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(culture.ToString());
            }
            else
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(culture.Parent.ToString());
            }

            // Must come before SetHotKey, which uses this.Handle and so needs the form's controls
            // in place.
            InitializeComponent();
            passwdMutex = null;
            this.Disposed += new EventHandler(this.CleanMutex_Disposed);
            this.FormClosing += new FormClosingEventHandler(this.CleanMutex_FormClosing);

            // When neither auto-lock nor a hotkey is configured, no client is created and the
            // Activated handler closes the form.
            if (CheckProcessShouldStart())
            {
                try
                {
                    // Runs before the connection loop so its connect and retry messages can reach
                    // the log.
                    bCheckLogState();
                    client = new Client();
                    while (true)
                    {
                        ClientLogon();
                        if (client.IsConnected)
                        {
                            // Handlers are attached only after a successful connect and only once,
                            // because the loop ends right after this block.
                            client.AutoLockProcessChanged += new AutoLockProcessChangeHandler(this.client_AutoLockProcessChanged);
                            client.LockStatusChanged += new LockStatusChangedHandler(this.client_LockStatusChanged);

                            AutoLockPollingTimer.Elapsed += AutoLockTimerElapsed;
                            // The timer stays off here; SetAutoLockTimer switches it on only when
                            // AutoLockState is "true".
                            AutoLockPollingTimer.Enabled = false;
                            AutoLockPollingTimer.AutoReset = true;

                            SetAutoLockTimer();
                            // Reading this.Handle inside creates the window if it does not exist
                            // yet, so the hotkey is tied to this form's message loop.
                            SetHotKey();

                            break;
                        }

                        Thread.Sleep(2000);
                        WriteLog(strLogFileName, "Can't connect to service retry every 2 seconds.");
                    }
                }
                catch (Exception exception)
                {
                    WriteLog(strLogFileName, "Exception :" + exception.ToString());
                }
            }
        }        

        /// <summary>
        /// Makes sure the HKCU plugin key holds a CheckPassword value, writing 0 only when the
        /// value is missing so an existing value is kept. When the plugin key itself is absent it
        /// is created under the HKCU Framework key, which is expected to exist already.
        /// </summary>
        private void InitCheckPasswordKey()
        {
            WriteLog(strLogFileName, "obdaNoMenu InitCheckPasswordKey() started");

            RegistryKey software = Registry.CurrentUser.OpenSubKey("SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", true);
            if (software != null)
            {
                if (software.GetValue("CheckPassword") == null)
                {
                    software.SetValue("CheckPassword", 0);
                }

                software.Close();
            }
            else
            {
                software = Registry.CurrentUser.OpenSubKey("SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework", true);
                software.CreateSubKey("Plugins\\obdaNo");

                software = Registry.CurrentUser.OpenSubKey("SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", true);
                software.SetValue("CheckPassword", 0);

                software.Close();
            }
            WriteLog(strLogFileName, "obdaNoMenu InitCheckPasswordKey() finished");
        }

        /// <summary>
        /// Returns the main UI window handle stored as MainUIHandle under HKLM; -1 stands for a
        /// missing key, a missing value, or text int.Parse rejects (that error is logged). Every
        /// path that opened the key closes it.
        /// </summary>
        private int GetLockMainUIHandle()
        {
            RegistryKey software = Registry.LocalMachine.OpenSubKey("SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", true);

            if (software != null)
            {
                if (software.GetValue("MainUIHandle") == null)
                {
                    software.Close();
                    return -1;
                }

                try
                {
                    string value = software.GetValue("MainUIHandle").ToString();
                    software.Close();
                    return int.Parse(value);
                }
                catch (Exception Err)
                {
                    software.Close();
                    WriteLog(strLogFileName, Err.ToString());
                    return -1;
                }
            }
            else
            {
                return -1;
            }
        }        

        /// <summary>
        /// Acts only on WM_HOTKEY, and only when no password dialog is open and no earlier hotkey
        /// lock or unlock is still waiting for status events; every message, handled or not, is
        /// passed on to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                // The test is <= 0, not == 0, so a counter pushed below zero by status events that
                // were not counted in advance, for example after a timer lock, which does not set
                // it, still lets the hotkey through.
                if (m.Msg == WM_HOTKEY && this.ChangeStateCount <= 0)
                {
                    if (!this.bShowPWDDialog)
                    {
                        int iCount = 0;

                        this.bShowPWDDialog = true;

                        WriteLog(strLogFileName, "Got hotkey");
                        // Nine means every type iCheckLockCount queries is locked, so this press
                        // unlocks; any smaller count makes it lock.
                        iCount = this.iCheckLockCount();

                        WriteLog(strLogFileName, "Current Lock count = " + iCount.ToString());

                        if (iCount == 9)
                        {
                            WriteLog(strLogFileName, "Unlock devices");
                            // An unlock of all nine types is expected to bring nine status events.
                            ChangeStateCount = 9;
                            bool bContinue = false;
                            // The password dialog below is owned by this window, so the window is
                            // brought to the foreground first.
                            if (GetForegroundWindow() != this.Handle)
                            {
                                SetForegroundWindow(this.Handle);
                            }
                            this.Focus();

                            WriteLog(strLogFileName, "Try to check Main UI existed or not");

                            int iRet = GetLockMainUIHandle();
                            WriteLog(strLogFileName, "Handle value = " + iRet);
                            // The handle stored in the registry is used only if an ellaVia process
                            // is running and the stored value still matches when read again;
                            // otherwise this process shows its own password dialog.
                            if (iRet != -1 && CheckellaViaProcess() && VerifyMainUIHandleValue(iRet))
                            {
                                WriteLog(strLogFileName, "Main UI Existed");
                                // The main UI window runs the password check itself, so this
                                // process unlocks nothing and clears the counter at once.
                                PostMessage((IntPtr)iRet, ShowCheckPWDMSG , 2, IntPtr.Zero);
                                ChangeStateCount = 0;
                            }
                            else
                            {                   
                                WriteLog(strLogFileName, "Main UI Not Existed");
                                EventWaitHandle outputEvent = null;

                                // While a password change is running no dialog is shown and the
                                // counter is cleared; outputEvent, filled in by this check, is
                                // closed below on both paths.
                                if (!PasswordFunctions.isChangePasswordRunning(ref outputEvent))
                                {
                                    CheckPassword checkPassword = new CheckPassword();
                                    // The icon file is read from under
                                    // Framework.Library.Helper.BaseFolder; if it cannot be loaded
                                    // the exception goes to the catch below, which resets the
                                    // hotkey state.
                                    checkPassword.Icon = new Icon(Framework.Library.Helper.BaseFolder + "//obdaNo//obdaNo.ico");

                                    switch (checkPassword.ShowDialog(this))
                                    {
                                        // On OK the counter stays at 9 and is left for
                                        // LockStatusChanged to count down.
                                        case DialogResult.OK:
                                            {
                                                checkPassword.Dispose();
                                                checkPassword.Icon.Dispose();
                                                bContinue = true;
                                                break;
                                            }

                                        // Cancel leaves every device locked and frees the hotkey
                                        // at once.
                                        case DialogResult.Cancel:
                                            {
                                                checkPassword.Dispose();
                                                checkPassword.Icon.Dispose();
                                                bContinue = false;
                                                this.bShowPWDDialog = false;
                                                this.ChangeStateCount = 0;
                                                break;
                                            }
                                    }

                                    if (bContinue)
                                    {
                                        WriteLog(strLogFileName, "Unlock all devices");
                                        UnlockAllDevices();
                                    }
                                }
                                else
                                {
                                    this.ChangeStateCount = 0;
                                }

                                if (outputEvent != null)
                                    outputEvent.Close();

                                outputEvent = null;
                            }
                        }
                        else
                        {
                            // Only the types not yet locked are expected to report a change.
                            // Example: 6 locked gives 9 - 6 = 3.
                            ChangeStateCount = 9 - iCount;
                            WriteLog(strLogFileName, "Lock all devices");
                            LockAllDevices();
                        }

                        // Cleared on every normal way out of the hotkey branch, including after
                        // the dialog has closed.
                        this.bShowPWDDialog = false;							
                    }
                }

                base.WndProc(ref m);
            }
            catch
            {
                // A hotkey whose handling threw is done with: later hotkeys are heard again.
                if (m.Msg == WM_HOTKEY)
                {
                    this.bShowPWDDialog = false;
                    this.ChangeStateCount = 0;
                }
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Reads MainUIHandle again and compares its text with the decimal text of InHandleValue; a
        /// missing key or value gives false. Example: stored text "1234" with 1234 gives true, but
        /// "01234" gives false, although GetLockMainUIHandle would parse it to 1234.
        /// </summary>
        private bool VerifyMainUIHandleValue(int InHandleValue)
        {
            RegistryKey software = Registry.LocalMachine.OpenSubKey("SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", true);

            if (software != null)
            {
                if (software.GetValue("MainUIHandle") == null)
                {
                    WriteLog(strLogFileName, "VerifyMainUIHandleValue null");
                    software.Close();
                    return false;
                }
                if (software.GetValue("MainUIHandle").ToString().Equals(InHandleValue.ToString()))
                {
                    WriteLog(strLogFileName, "the same VerifyMainUIHandleValue ");
                    software.Close();
                    return true;
                }
                else
                {
                    WriteLog(strLogFileName, "not the same VerifyMainUIHandleValue " + software.GetValue("MainUIHandle") + "   " + InHandleValue.ToString());
                    software.Close();
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads MainUIHandle from HKCU, whereas the two methods above read HKLM; 0 stands for a
        /// missing key or value, and text Convert.ToInt32 cannot read is not caught here.
        /// </summary>
        private int GetMainUIHandleValue()
        {
            RegistryKey software = Registry.CurrentUser.OpenSubKey("SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", false);

            if (software != null)
            {
                if (software.GetValue("MainUIHandle") == null)
                {
                    software.Close();
                    return 0;
                }

                return Convert.ToInt32(software.GetValue("MainUIHandle").ToString());
            }
            else
            {
                return 0;
            }
        }
       
        /// <summary>
        /// True when at least one ellaVia process exists; false only when there is none.
        /// </summary>
        public bool CheckellaViaProcess()
        {
            Process[] proArry = Process.GetProcessesByName("ellaVia");
            if (proArry.Length > 0)
            {
                // Only the single-process case writes a log line; two or more processes reach the
                // final return.
                if (proArry.GetLength(0) == 1)
                {
                    WriteLog(strLogFileName, "CheckellaViaProcess true" );
                    return true;
                }
            }
            else
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Logs which type changed, then lowers ChangeStateCount by one for every event whatever
        /// its type or status, including types the switch does not list; this countdown is what
        /// lets WndProc accept the hotkey again.
        /// </summary>
        private void client_LockStatusChanged(DeviceType type, LockStatus status)
        {
            switch (type)
            {
                case DeviceType.DEVICETYPE_REMOVABLE:
                {
                    WriteLog(strLogFileName, "Change removable status");
                    break;
                }

                case DeviceType.DEVICETYPE_CDDVD:
                {
                    WriteLog(strLogFileName, "Change ODD status");
                    break;
                }

                case DeviceType.DEVICETYPE_FD:
                {
                    WriteLog(strLogFileName, "Change FDD status");
                    break;
                }

                case DeviceType.DEVICETYPE_NETWORKDRIVE:
                {
                    WriteLog(strLogFileName, "Change NETWORKDRIVE status");
                    break;
                }

                case DeviceType.DEVICETYPE_PRINTER:
                {
                    WriteLog(strLogFileName, "Change PRINTER status");
                    break;
                }

                case DeviceType.DEVICETYPE_BLUETOOTH:
                {
                    WriteLog(strLogFileName, "Change BLUETOOTH status");
                    break;
                }

                case DeviceType.DEVICETYPE_INFRARED:
                {
                    WriteLog(strLogFileName, "Change INFRARED status");
                    break;
                }

                case DeviceType.DEVICETYPE_SERIALPORT:
                {
                    WriteLog(strLogFileName, "Change SERIALPORT status");
                    break;
                }

                case DeviceType.DEVICETYPE_PARALLELPORT:
                {
                    WriteLog(strLogFileName, "Change PARALLELPORT status");
                    break;
                }
            }

            this.ChangeStateCount--;
        }

        /// <summary>
        /// Connects only when the service reports Running and the client exists and is not yet
        /// connected; otherwise it only logs. An exception from Connect is not caught here, so it
        /// leaves the constructor's retry loop through that loop's catch.
        /// </summary>
        private void ClientLogon()
        {
            // A new controller replaces the static field on each call and is disposed at the end,
            // so between calls the field holds a disposed controller.
            sc = new ServiceController("obdaNoService");

            if (sc.Status.Equals(ServiceControllerStatus.Running))
            {
                if (client != null)
                {
                    if (!client.IsConnected)
                    {
                        WriteLog(strLogFileName, "Connect to service");
                        client.Connect();
                        WriteLog(strLogFileName, "Connect to service success");
                    }
                }
            }
            else
            {
                WriteLog(strLogFileName, "Can't connect to service.");
            }
            sc.Dispose();
        }

        /// <summary>
        /// Turns logging on only when the HKLM log key holds AutoLockProcess equal to 1, creating
        /// the log folder if needed; a missing key or value, or text Convert.ToInt32 rejects, ends
        /// in the catch with logging off.
        /// </summary>
        private void bCheckLogState()
        {
            try
            {
                RegistryKey software = Registry.LocalMachine.OpenSubKey("Software\\alririo\\Empowering Technology 3.0\\log\\obdaNo", false);

                if (Convert.ToInt32(software.GetValue("AutoLockProcess").ToString()) == 1)
                {
                    this.bShowLog = true;

                    if (!Directory.Exists(strLogDir))
                    {
                        Directory.CreateDirectory(strLogDir);
                    }
                }
                else
                {
                    this.bShowLog = false;
                }
                software.Close();
            }
            catch
            {
                this.bShowLog = false;
            }
        }

        /// <summary>
        /// Reacts to a settings change pushed by the service. If the settings no longer call for
        /// this process, the application restarts and the new instance decides again. Timer and
        /// full refreshes reload the timer in place, while a hotkey change restarts the application
        /// so the new instance registers the new combination; REFRESH_TYPE_ALL takes only the timer
        /// branch. In both branches the form is asked to close first when neither setting value
        /// exists.
        /// </summary>
        private void client_AutoLockProcessChanged(RefreshType instRefreshType)
        {
            if (CheckProcessShouldStart())
            {
                if (instRefreshType == RefreshType.REFRESH_TYPE_TIMER || instRefreshType == RefreshType.REFRESH_TYPE_ALL)
                {
                    if (bCheckShouldInit() == false)
                    {
                        this.Close();
                    }

                    WriteLog(strLogFileName, "Change timer setting");
                    SetAutoLockTimer();
                }

                if (instRefreshType == RefreshType.REFRESH_TYPE_HOTKEY)
                {
                    if (bCheckShouldInit() == false)
                    {
                        this.Close();
                    }

                    WriteLog(strLogFileName, "Change hotkey setting");
                    Application.Restart();
                }
            }
            else
            {
                Application.Restart();
            }
        }

        /// <summary>
        /// True when AutoLockState is exactly the text "true", so "True" does not count, or when
        /// HotKeyValue is non-empty; false when the key is missing or neither holds, and true on
        /// any exception. Example: AutoLockState "false" with no HotKeyValue gives false here, but
        /// true in bCheckShouldInit, which only needs either value to exist.
        /// </summary>
        private bool CheckProcessShouldStart()
        {
            try
            {
                WriteLog(strLogFileName, "CheckProcessShouldStart or not");

                RegistryKey software = Registry.LocalMachine.OpenSubKey("Software\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", false);

                if (software != null)
                {
                    if (software.GetValue("AutoLockState") != null)
                    {
                        if (software.GetValue("AutoLockState").ToString().Equals("true"))
                        {
                            WriteLog(strLogFileName, "Auto lock timer needs to enable");
                            software.Close();
                            return true;
                        }
                    }

                    if (software.GetValue("HotKeyValue") != null)
                    {
                        if (software.GetValue("HotKeyValue").ToString().Length > 0)
                        {
                            WriteLog(strLogFileName, "Need to register hotkey");
                            software.Close();
                            return true;
                        }
                    }

                    WriteLog(strLogFileName, "No hotkey and autolock timer setting");
                    software.Close();
                    return false;
                }
                else
                {                    
                    return false;
                }
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Reloads the auto-lock settings, first resetting bAutoLockStatus and autoLocktime to
        /// false and 1 so a removed value falls back to them. The timer is switched only when
        /// AutoLockState exists; otherwise its Enabled state is kept, but ticks then just reset
        /// IdleTime. Example: AutoLockTime 5 gives 5 * 60 = 300 seconds. An exception, such as from
        /// non-numeric AutoLockTime, is swallowed and keeps whatever was already set.
        /// </summary>
        private void SetAutoLockTimer()
        {
            try
            {
                WriteLog(strLogFileName, "SetAutoLockTimer()");

                RegistryKey software = Registry.LocalMachine.OpenSubKey("Software\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", false);

                bAutoLockStatus = false;
                autoLocktime = 1;

                if (software != null)
                {
                    if (software.GetValue("AutoLockState") != null)
                    {
                        if (software.GetValue("AutoLockState").ToString().Equals("true"))
                        {
                            WriteLog(strLogFileName, "AutoLockState = true");
                            bAutoLockStatus = true;
                            AutoLockPollingTimer.Enabled = true;

                            if (software.GetValue("AutoLockTime") != null)
                            {
                                autoLocktime = Convert.ToInt32(software.GetValue("AutoLockTime").ToString()) * 60;
                            }

                            WriteLog(strLogFileName, "AutoLockTime = " + autoLocktime.ToString());
                        }
                        else
                        {
                            WriteLog(strLogFileName, "AutoLockState = false");
                            AutoLockPollingTimer.Enabled = false;
                        }
                    }
                    software.Close();
                }

                // GetLastInputInfo requires cbSize to hold the structure size.
                lastInputBuffer.cbSize = (uint)Win32LastInputInfo.SizeOf;
            }
            catch
            {
            }
        }        

        /// <summary>
        /// Counts one-second ticks with no new input: a changed dwTime resets IdleTime, an
        /// unchanged one adds one. A lock happens on the first tick where IdleTime exceeds
        /// autoLocktime while not all nine types are locked; with autoLocktime 300 that is the
        /// 301st idle tick. While all nine stay locked, IdleTime keeps growing and each later tick
        /// queries the lock count again.
        /// </summary>
        private void AutoLockTimerElapsed(object sender, ElapsedEventArgs e)
        {
            if (bAutoLockStatus)
            {
                GetLastInputInfo(out lastInputBuffer);

                if (LastInputTime != lastInputBuffer.dwTime)
                {
                    LastInputTime = lastInputBuffer.dwTime;
                    IdleTime = 0;
                }
                else
                {
                    IdleTime++;

                    if (IdleTime > autoLocktime)
                    {
                        if (iCheckLockCount() != 9)
                        {
                            // Ticks are paused while LockAllDevices runs so that a further tick
                            // cannot start a second lock in the meantime.
                            AutoLockPollingTimer.Enabled = false;
                            WriteLog(strLogFileName, "Autolock timer triggered, Lock all devices");
                            WriteLog(strLogFileName, "IdleTime = " + IdleTime.ToString() + ", autoLocktime = " + autoLocktime.ToString());
                            LockAllDevices();
                            IdleTime = 0;
                            AutoLockPollingTimer.Enabled = true;
                        }
                    }
                }
            }
            else
            {
                IdleTime = 0;
            }
        }

        /// <summary>
        /// Registers the hotkey on this window under the id this.GetType().GetHashCode(), which is
        /// the same on every call within one process, so unregister and register refer to the same
        /// slot. If either HKLM value is missing it only removes the current registration and
        /// returns; if the key itself is missing, the current field values, 1111 at first, are
        /// registered. A zero modifier or key becomes 88, failures are logged with GetLastError,
        /// and any exception is swallowed.
        /// </summary>
        private void SetHotKey()
        {
            try
            {
                WriteLog(strLogFileName, "In function SetHotKey()");

                RegistryKey software = Registry.LocalMachine.OpenSubKey("Software\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", false);
            
                if (software != null)
                {
                    if (software.GetValue("HotKeyModifiers") != null && software.GetValue("HotKeyData") != null)
                    {
                        iHotKeyModifiers = Convert.ToInt32(software.GetValue("HotKeyModifiers").ToString());
                        iHotKeyData = Convert.ToInt32(software.GetValue("HotKeyData").ToString());
                        WriteLog(strLogFileName, "HotKeyModifiers = " + iHotKeyModifiers.ToString() + ", HotKeyData = " + iHotKeyData.ToString());
                    }
                    else
                    {
                        if (UnregisterHotKey(this.Handle, this.GetType().GetHashCode()))
                        {
                            WriteLog(strLogFileName, "UnregisterHotKey success");
                        }
                        else
                        {
                            int err = GetLastError();
                            WriteLog(strLogFileName, "UnregisterHotKey fail errorCode" + err.ToString());
                        }
                        software.Close();
                        return;
                    }

                    software.Close();
                }

                if (iHotKeyModifiers == 0)
                {
                    iHotKeyModifiers = 88;
                }

                if (iHotKeyData == 0)
                {
                    iHotKeyData = 88;
                }

                // Clears the earlier registration under this id before the current values are
                // registered.
                if (UnregisterHotKey(this.Handle, this.GetType().GetHashCode()))
                {
                    WriteLog(strLogFileName, "UnregisterHotKey success");
                }
                else
                {
                    WriteLog(strLogFileName, "UnregisterHotKey fail error code ===>" + GetLastError().ToString());
                }
                   

                WriteLog(strLogFileName, "iHotKeyModifiers = " + iHotKeyModifiers.ToString());
                WriteLog(strLogFileName, "iHotKeyData = " + iHotKeyData.ToString());

                if (RegisterHotKey(this.Handle, this.GetType().GetHashCode(), iHotKeyModifiers, iHotKeyData))
                {
                    WriteLog(strLogFileName, "RegisterHotKey success");
                }
                else
                {
                    WriteLog(strLogFileName, "RegisterHotKey fail error code ===>" + GetLastError().ToString());
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Queries the service once for each of nine device types and counts those reporting
        /// LOCKSTATUS_LOCK; the result runs from 0 to 9, and both WndProc and the timer take 9 to
        /// mean everything is locked.
        /// </summary>
        private int iCheckLockCount()
        {
            int iCount = 0;

            if (client.GetDevLockStatus(DeviceType.DEVICETYPE_BLUETOOTH) == LockStatus.LOCKSTATUS_LOCK)
            {
                iCount++;
            }

            if (client.GetDevLockStatus(DeviceType.DEVICETYPE_FD) == LockStatus.LOCKSTATUS_LOCK)
            {
                iCount++;
            }

            if (client.GetDevLockStatus(DeviceType.DEVICETYPE_INFRARED) == LockStatus.LOCKSTATUS_LOCK)
            {
                iCount++;
            }

            if (client.GetDevLockStatus(DeviceType.DEVICETYPE_NETWORKDRIVE) == LockStatus.LOCKSTATUS_LOCK)
            {
                iCount++;
            }

            if (client.GetDevLockStatus(DeviceType.DEVICETYPE_CDDVD) == LockStatus.LOCKSTATUS_LOCK)
            {
                iCount++;
            }

            if (client.GetDevLockStatus(DeviceType.DEVICETYPE_PARALLELPORT) == LockStatus.LOCKSTATUS_LOCK)
            {
                iCount++;
            }

            if (client.GetDevLockStatus(DeviceType.DEVICETYPE_PRINTER) == LockStatus.LOCKSTATUS_LOCK)
            {
                iCount++;
            }

            if (client.GetDevLockStatus(DeviceType.DEVICETYPE_REMOVABLE) == LockStatus.LOCKSTATUS_LOCK)
            {
                iCount++;
            }

            if (client.GetDevLockStatus(DeviceType.DEVICETYPE_SERIALPORT) == LockStatus.LOCKSTATUS_LOCK)
            {
                iCount++;
            }

            return iCount;
        }

        /// <summary>
        /// One request to the service; it does not change ChangeStateCount, which WndProc sets
        /// itself before calling.
        /// </summary>
        private void LockAllDevices()
        {
            client.LockAll();
        }

        private void UnlockAllDevices()
        {
            client.UnlockAll();
        }

        /// <summary>
        /// Runs on each activation: when the process is still needed it shrinks and hides the form,
        /// closing it only if neither HotKeyValue nor AutoLockState exists; otherwise it closes the
        /// form.
        /// </summary>
        private void AutoLockProcess_Activated(object sender, EventArgs e)
        {
            if (CheckProcessShouldStart())
            {
                Size = new Size(0, 0);
                ShowInTaskbar = false;
                Hide();
                
                if (bCheckShouldInit() == false)
                {
                    this.Close();
                }
                
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Writes one line, the local date-time text, a space, then the message, opening and
        /// closing the file on every call and creating it first if missing; the parameter, not the
        /// field of the same name, chooses the file.
        /// </summary>
        public void WriteLog(string strLogFileName, string strLog)
        {
            try
            {
                if (this.bShowLog)
                {
                    DateTime dtLogTime = DateTime.Now;

                    if (File.Exists(strLogFileName))
                    {
                        StreamWriter sw = File.AppendText(strLogFileName);
                        sw.WriteLine(dtLogTime.ToString() + " " + strLog);
                        sw.Close();
                    }
                    else
                    {
                        StreamWriter sw = File.CreateText(strLogFileName);
                        sw.WriteLine(dtLogTime.ToString() + " " + strLog);
                        sw.Close();
                    }
                }
            }
            catch
            {
                // A line that cannot be written is dropped; logging goes on with the next one.
            }
        }

        /// <summary>
        /// False only when the plugin key is absent or holds neither value; an exception counts as
        /// true, as in CheckProcessShouldStart.
        /// </summary>
        private bool bCheckShouldInit()
        {
            try
            {
                RegistryKey software = Registry.LocalMachine.OpenSubKey("Software\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", false);

                if (software != null)
                {
                    // The result is true if either value exists, even if it is empty.
                    if (!(software.GetValue("HotKeyValue") == null && software.GetValue("AutoLockState") == null))
                    {
                        software.Close();
                        return true;
                    }

                    software.Close();
                    return false;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Disposed calls base.Dispose again only while the form is not yet disposed: Mono's Form
        /// does not return from a second Dispose, which raises Disposed again.
        /// </summary>
        private void CleanMutex_Disposed(object sender, EventArgs e)
        {
            // Closed here as well as on FormClosing, because a form can be disposed without being
            // closed.
            if (passwdMutex != null)
            {
                passwdMutex.Close();
                passwdMutex = null;
            }
            if (!IsDisposed)
                base.Dispose();
        }

        /// <summary>
        /// Frees the wait handle as soon as closing starts and clears the field so the Disposed
        /// handler skips it.
        /// </summary>
        private void CleanMutex_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (passwdMutex != null)
            {
                passwdMutex.Close();
                passwdMutex = null;
            }
        }    

    }
}
