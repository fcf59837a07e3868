/*
 * Implements a slide-out menu that shows how many device types the obdaNo service reports as
 * locked, with one button to lock all and one to unlock all. The constructor connects a service
 * client and checks that both services run. It then reads lock state at once, or polls every 2
 * seconds on a timer that calls initSlideMenu on the UI thread once connected. Each time the menu
 * becomes visible, LockDeviceCount recounts and ChangeUIDescription sets the title and enables the
 * buttons. Both actions require a stored password; unlocking either hands off to a main UI window
 * whose handle is kept in the registry, or shows a local password check.
 */
using Framework.Library;
using Framework.Library.Enum;
using Framework.UIComponent;
using Framework.Utility;
using obdaNo.Client;
using obdaNo.Serv.Interface;
using Framework.PasswordCenter;
using Framework.PasswordCenter.Dialog;
using Microsoft.Win32;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using Label = System.Windows.Forms.Label;
using Registry = Microsoft.Win32.Registry;

namespace obdaNoMenuPlugin
{
    public partial class obdaNoMenu : BaseMenu
    {
        private const int SW_RESTORE = 9;
        private const UInt32 WM_CLOSE = 0x0010;

        /// <summary>
        /// Flags for mouse_event: a left button press and a release. bottomBtn_Click sends them
        /// with zero dx and dy and no move flag, so the click lands at the current cursor position.
        /// </summary>
        private const UInt32 MouseEventLeftDown = 0x00000002;
        private const UInt32 MouseEventLeftUp = 0x00000004;
        
        private Label titleLabel;

        private Framework.UIComponent.Button topBtn;
        private Framework.UIComponent.Button bottomBtn;
        /// <summary>
        /// Shared by ClientLogon and CheckClientStartElapsed. ClientLogon disposes it at the end of
        /// every call, so the timer handler builds a new controller for the same service before
        /// each use.
        /// </summary>
        private static ServiceController sc = new ServiceController("obdaNoService");
        private Label oneDeviceLocked;
        private Label moredevicesarelocked;

        public string str_captionName = "Alririo obdaNo Management";

        private Label AlldevicesArelocked;
        private Label NodeviceIslocked;

        private System.Windows.Forms.Button btnFocus;

        private Framework.Library.Enum.DPISetting instDPISetting;

        [DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        static extern int FindWindow(String lpClassName, String lpWindowName);

        [DllImport("user32.dll")]
        private static extern void mouse_event(UInt32 dwFlags, UInt32 dx, UInt32 dy, UInt32 dwData, IntPtr dwExtraInfo);

        [DllImport("User32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int PostMessage(int hWnd, int msg, IntPtr wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        #region Lock Device Status
        /// <summary>
        /// Last lock state read from the service for each of the nine device types. Each stays
        /// UnSupport until initSlideMenu or LockDeviceCount queries the client, and only the value
        /// Locked is ever counted.
        /// </summary>
        public LockStatus RHDLockStatus = LockStatus.UnSupport;
        public LockStatus ODDLockStatus = LockStatus.UnSupport;
        public LockStatus FPYLockStatus = LockStatus.UnSupport;
        public LockStatus NHDLockStatus = LockStatus.UnSupport;
        public LockStatus BTLockStatus = LockStatus.UnSupport;
        public LockStatus IRLockStatus = LockStatus.UnSupport;
        public LockStatus PrinterLockStatus = LockStatus.UnSupport;
        public LockStatus SerPortLockStatus = LockStatus.UnSupport;
        public LockStatus ParPortLockStatus = LockStatus.UnSupport;
        #endregion Lock Device Status

        /// <summary>
        /// Read only by bCheckServiceState, which disposes both after its single check in the
        /// constructor.
        /// </summary>
        private static ServiceController obdaNoService = new ServiceController("obdaNoService");
        private static ServiceController ETFService = new ServiceController("Empowering Technology Service");

        /// <summary>
        /// Filled through the ref argument of PasswordFunctions.isChangePasswordRunning. Each click
        /// handler closes and clears it before returning, so a handle never carries over to the
        /// next click.
        /// </summary>
        private System.Threading.EventWaitHandle passwdMutex;
        PasswordFunctions instFuncs = new PasswordFunctions();
        /// <summary>
        /// Outcome of the last SetPassword call: true when a password exists afterwards. Both click
        /// handlers read it right after calling SetPassword.
        /// </summary>
        public bool bSetPWDStatus = true;

        /// <summary>
        /// Number of device types reported Locked, from 0 up to the nine queried.
        /// ChangeUIDescription picks the title and the button state from it.
        /// </summary>
        int iLockCount = 0;
        /// <summary>
        /// Both paths expand %PUBLIC%, so the log sits in the public Documents Log folder;
        /// bCheckLogState creates that folder when logging is on.
        /// </summary>
        string strLogFileName = Environment.ExpandEnvironmentVariables("%PUBLIC%") + "\\Documents\\Log\\obdaNoSlideUI.txt";
        string strLogDir = Environment.ExpandEnvironmentVariables("%PUBLIC%") + "\\Documents\\Log\\";
        /// <summary>
        /// Gate for WriteLog, set once by bCheckLogState in the constructor. While it is false,
        /// every WriteLog call returns without touching the disk.
        /// </summary>
        bool bShowLog = false;

        /// <summary>
        /// Retry timer with a 2000 ms interval. As a System.Timers.Timer, it runs its Elapsed
        /// handler on a thread-pool thread, not on the form's UI thread.
        /// </summary>
        System.Timers.Timer CheckClientStart = new System.Timers.Timer(2000);
        UIStyle curUIStyle = eAPHelper.GetCurrentUITheme();

        /// <summary>
        /// Order matters here: bCheckLogState must run before the first WriteLog, and client must
        /// exist before ClientLogon, which connects only when this.client is not null.
        /// </summary>
        public obdaNoMenu()
        {
            InitializeComponent();
            // Font and AutoScaleMode are set again after InitializeComponent, replacing whatever
            // the resources applied.
            Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            // SetFormSize reads instDPISetting, so the setting is fetched first.
            instDPISetting = eAPHelper.GetDPISetting();
            SetFormSize();
            SetTabIndex();
            titleLabel.BackColor = System.Drawing.Color.Transparent;
            // bottomBtn starts disabled; ChangeUIDescription or a successful lock click enables it
            // once lock state is known.
            bottomBtn.Enabled = false;
            bCheckLogState();
            WriteLog(strLogFileName, "obdaNoMenu constructor");

            client = new obdaNo.Client.Client();
            ClientLogon(client);

            // Lock state is read at once only when both services run and the client has connected.
            // If the services run but the connection failed, the timer below keeps retrying.
            if (bCheckServiceState() == true)
            {
                if (client.IsConnected)
                {
                    initSlideMenu();
                }
                else
                {
                    this.AppName = "Alririo obdaNo Management";
                    this.topBtn.DocksOnTranslucentParent = true;
                    this.bottomBtn.DocksOnTranslucentParent = true;
                    this.SetFormSize();
                    WriteLog(strLogFileName, "Can't connect to service retry every 2 seconds.");
                    // The timer repeats (AutoReset) every 2 seconds until CheckClientStartElapsed
                    // sees a connection, then disables and disposes it.
                    CheckClientStart.Start();
                    CheckClientStart.Elapsed += CheckClientStartElapsed;
                    CheckClientStart.Enabled = true;
                    CheckClientStart.AutoReset = true;
                }
            }
            else
            {
                this.AppName = "Alririo obdaNo Management";
                this.topBtn.DocksOnTranslucentParent = true;
                this.topBtn.TextAlign = ContentAlignment.MiddleCenter;
                this.bottomBtn.TextAlign = ContentAlignment.MiddleCenter;
                this.bottomBtn.DocksOnTranslucentParent = true;

                this.SetFormSize();
            }
            // Focus is parked on btnFocus, whose click handler is empty, rather than on one of the
            // action buttons.
            this.btnFocus.Focus();
        }

        public override void ShowMenu(uint edge, InsideLayout insideLayout)
        {
            base.ShowMenu(edge, insideLayout);
        }

        public override void HideMenu()
        {
            base.HideMenu();
        }

        /// <summary>
        /// Reports true only when both the obdaNo and Empowering Technology services are running.
        /// Both static controllers are disposed on either path, so the status is read once per
        /// call.
        /// </summary>
        private static bool bCheckServiceState()
        {
            if (!((obdaNoService.Status.Equals(ServiceControllerStatus.Running)) && (ETFService.Status.Equals(ServiceControllerStatus.Running))))
            {
                obdaNoService.Dispose();
                ETFService.Dispose();
                return false;
            }
            else
            {
                obdaNoService.Dispose();
                ETFService.Dispose();
                return true;
            }
        }

        /// <summary>
        /// Lock all: if no password exists, the user is first asked to set one; then every device
        /// is locked through the service and the all-locked text is shown without a recount.
        /// </summary>
        private void topBtn_Click(object sender, EventArgs e)
        {
            // Lock all runs only when no password dialog is open; otherwise the click does nothing
            // but release passwdMutex below.
            if (PasswordFunctions.isChangePasswordRunning(ref this.passwdMutex) == false)
            {
                WriteLog(strLogFileName, "Password Existed");
                // SetPassword sets bSetPWDStatus. If the user leaves setup and still no password
                // exists, nothing is locked.
                SetPassword();
                if (bSetPWDStatus == true)
                {
                    WriteLog(strLogFileName, "Set Password Success");
                    client.LockAll();
                    WriteLog(strLogFileName, "After client Lock all");
                    // The title takes the AlldevicesArelocked label's resource text directly
                    // instead of calling LockDeviceCount again.
                    titleLabel.Text = AlldevicesArelocked.Text;

                    topBtn.Enabled = false;
                    bottomBtn.Enabled = true;
                    btnFocus.Focus();
                }
            }
            // Runs whether or not the lock went ahead, so a handle obtained by
            // isChangePasswordRunning is released on every click.
            if (passwdMutex != null)
                passwdMutex.Close();
            passwdMutex = null;
        }

        /// <summary>
        /// Returns the main UI window handle stored under the machine's obdaNo key, or -1 when
        /// the key or value is missing or the value is not an Int32.
        /// </summary>
        private int GetLockMainUIHandle()
        {
            // The key is opened under HKEY_LOCAL_MACHINE. The using block also disposes it after
            // the explicit Close calls on each return path.
            const string sRegPath = @"SOFTWARE\alririo\Empowering Technology 3.0\Framework\Plugins\obdaNo";
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(sRegPath, true))
            {
                if (rk != null)
                {
                    if (rk.GetValue("MainUIHandle") == null)
                    {
                        rk.Close();
                        return -1;
                    }
                    try
                    {
                        string sMainUIHandle = rk.GetValue("MainUIHandle").ToString();
                        rk.Close();
                        // The value is read as text and then parsed. Text that is not a valid
                        // Int32, for example "abc" or a number above 2147483647, throws; the catch
                        // logs it and returns -1.
                        return Int32.Parse(sMainUIHandle);
                    }
                    catch (Exception ex)
                    {
                        rk.Close();
                        WriteLog(strLogFileName, ex.ToString());
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Unlock all device lock status, unlock from Pass all command.
        /// </summary>
        private void bottomBtn_Click(object sender, EventArgs e)
        {
            // A password must exist before unlocking. If none exists, the setup dialog appears,
            // and when the user leaves without one, bSetPWDStatus is false and the click does
            // nothing more.
            SetPassword();
            int iPreHandle;
            if (bSetPWDStatus == true)
            {
                WriteLog(strLogFileName, "In bottomBtn_Click, Password Existed~");
                iPreHandle = GetLockMainUIHandle();
                
                // Both checks read the same registry value: -1 means it was missing or unparsable.
                // VerifyMainUIHandleValue then compares its text again, so a stored "0123" parses
                // to 123 but fails the text compare with "123", and the click takes the local
                // dialog path.
                if (iPreHandle != -1 && VerifyMainUIHandleValue(iPreHandle))
                {
                    WriteLog(strLogFileName, "obdaNo Main UI, Handle = " + iPreHandle.ToString());
                    // The main UI is used only when an ellaVia process runs as well; a stale
                    // registry handle with no process takes the local dialog path.
                    if (CheckellaViaProcess()==true)
                    {
                        WriteLog(strLogFileName, "ellaVia process existed");
                        WriteLog(strLogFileName, "Main UI existed, use main UI to show check password dialog");
                        // RaiseProcess is called on the SingleInstance named by this GUID before
                        // the message is posted, and the object is disposed straight after.
                        SingleInstance singleInstance = new SingleInstance("{D7457A9A-AF36-424d-BB36-56D11226BF86}");
                        singleInstance.RaiseProcess();
                        singleInstance.Dispose();

                        // The unlock request goes to the main UI as ShowCheckPWDMSG with UnlockAll
                        // in wParam. This menu changes neither its title nor its buttons here; it
                        // shows the new state only after the next recount in
                        // obdaNoMenu_VisibleChanged.
                        Win32Lib.PostMessage((IntPtr)iPreHandle, Constant.ShowCheckPWDMSG, Constant.UnlockAll, IntPtr.Zero);
                        // PostMessage returns without waiting for the window to handle the
                        // message; this thread then blocks for 500 ms before the synthetic click.
                        System.Threading.Thread.Sleep(500);

                        mouse_event(MouseEventLeftDown, 0, 0, 0, new IntPtr());
                        mouse_event(MouseEventLeftUp, 0, 0, 0, new IntPtr());
                    }
                    else
                    {
                        WriteLog(strLogFileName, "ellaVia process not existed");
                        WriteLog(strLogFileName, "Find obdaNo main UI handle but actually Main UI Not existed");
                        // The local check dialog is shown only when no password dialog is already
                        // running. The mutex handle is released below either way.
                        if (PasswordFunctions.isChangePasswordRunning(ref this.passwdMutex) == false)
                        {
                            CheckPassword frmCheckpasswd = new CheckPassword();
                            frmCheckpasswd.Icon = new Icon(Helper.BaseFolder + "//obdaNo//obdaNo.ico");
                            // ShowDialog blocks until the user closes the check. Only OK unlocks;
                            // Cancel and any other result leave the lock state and the buttons
                            // unchanged.
                            var dialogResult = frmCheckpasswd.ShowDialog();
                            switch (dialogResult)
                            {
                                case System.Windows.Forms.DialogResult.OK:
                                    WriteLog(strLogFileName, "Check password passed");
                                    // After UnlockAll the menu takes it that nothing is locked and
                                    // sets the no-device title and button states directly, without
                                    // calling LockDeviceCount.
                                    client.UnlockAll();
                                    titleLabel.Text = NodeviceIslocked.Text;
                                    this.btnFocus.Focus();
                                    topBtn.Enabled = true;
                                    bottomBtn.Enabled = false;
                                    btnFocus.Focus();
                                    break;
                                case System.Windows.Forms.DialogResult.Cancel:
                                    WriteLog(strLogFileName, "Check password failed");
                                    break;
                                default:
                                    break;
                            }
                            frmCheckpasswd.Dispose();
                            frmCheckpasswd.Icon.Dispose();
                            // TopMost is set after the modal dialog closes, whatever its result.
                            this.TopMost = true;
                        }
                        if (passwdMutex != null)
                            passwdMutex.Close();
                        passwdMutex = null;
                    }
                }
                else
                {
                    // No usable main UI handle is in the registry, so the same local check as
                    // above runs. It differs only in moving focus to btnFocus when an action
                    // button still holds it.
                    WriteLog(strLogFileName, "Main UI Not existed");
                    if (PasswordFunctions.isChangePasswordRunning(ref this.passwdMutex) == false)
                    {
                        CheckPassword frmCheckpasswd = new CheckPassword();
                        frmCheckpasswd.Icon = new Icon(Helper.BaseFolder + "//obdaNo//obdaNo.ico");
                        var dialogResult = frmCheckpasswd.ShowDialog();
                        switch (dialogResult)
                        {
                            case System.Windows.Forms.DialogResult.OK:
                                WriteLog(strLogFileName, "Check password passed");
                                client.UnlockAll();
                                titleLabel.Text = NodeviceIslocked.Text;
                                this.btnFocus.Focus();
                                topBtn.Enabled = true;
                                bottomBtn.Enabled = false;
                                if (topBtn.Focused || bottomBtn.Focused) btnFocus.Focus();
                                break;
                            case System.Windows.Forms.DialogResult.Cancel:
                                WriteLog(strLogFileName, "Check password failed");
                                break;
                            default:
                                break;
                        }
                        frmCheckpasswd.Dispose();
                        frmCheckpasswd.Icon.Dispose();
                        this.TopMost = true;
                    }
                    if (passwdMutex != null)
                        passwdMutex.Close();
                    passwdMutex = null;
                }
            }

        }

        /// <summary>
        /// Returns true only when the registry value's text equals the decimal text of
        /// InHandleValue. A missing key or a missing value gives false.
        /// </summary>
        private bool VerifyMainUIHandleValue(int InHandleValue)
        {
            const string sRegPath = @"SOFTWARE\alririo\Empowering Technology 3.0\Framework\Plugins\obdaNo";
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(sRegPath, true))
            {
                if (rk != null)
                {
                    if (rk.GetValue("MainUIHandle") == null)
                    {
                        rk.Close();
                        return false;
                    }
                    if (rk.GetValue("MainUIHandle").ToString().Equals(InHandleValue.ToString()))
                    {
                        rk.Close();
                        return true;
                    }
                    else {
                        rk.Close();
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// set controls tab order.
        /// </summary>
        private void SetTabIndex()
        {
            // Only the title and the four text labels get indexes here; this method leaves the
            // buttons' TabIndex untouched.
            titleLabel.TabIndex = 0;

            oneDeviceLocked.TabIndex = 2;
            moredevicesarelocked.TabIndex = 3;
            AlldevicesArelocked.TabIndex = 4;
            NodeviceIslocked.TabIndex = 5;
        }

        /// <summary>
        /// Lays out the form and buttons in fixed 100%-DPI pixels, then scales them by 1.25 for any
        /// other DPISetting value. The base values are reassigned on each call, so repeated calls
        /// from the constructor and initSlideMenu never compound the scaling.
        /// </summary>
        private void SetFormSize()
        {
            Size = new Size(205, 142);
            titleLabel.Size = new Size(175, 31);
            titleLabel.TextAlign = ContentAlignment.MiddleLeft;
            titleLabel.Location = new Point(10, 45);

            topBtn.Size = new Size(178, 26);
            topBtn.Location = new Point(13, 79);

            bottomBtn.Size = new Size(178, 26);
            bottomBtn.Location = new Point(13, 111);

            if (instDPISetting == DPISetting.DPI_100)
            {
                //Do nothing
            }
            else
            {
                // The int casts truncate: 205 x 142 becomes 256 x 177, each button's 178 x 26
                // becomes 222 x 32, and topBtn moves from (13, 79) to (16, 98). titleLabel is
                // resized to 218 x 38 but keeps its (10, 45) location.
                Size = new Size((int)(Size.Width * 1.25), (int)(Size.Height * 1.25));
                topBtn.Size = new Size((int)(topBtn.Size.Width * 1.25), (int)(topBtn.Size.Height * 1.25));
                bottomBtn.Size = new Size((int)(bottomBtn.Size.Width * 1.25), (int)(bottomBtn.Size.Height * 1.25));
                titleLabel.Size = new Size((int)(titleLabel.Size.Width * 1.25), (int)(titleLabel.Size.Height * 1.25));
                topBtn.Location = new Point((int)(topBtn.Location.X * 1.25), (int)(topBtn.Location.Y * 1.25));
                bottomBtn.Location = new Point((int)(bottomBtn.Location.X * 1.25), (int)(bottomBtn.Location.Y * 1.25));
            }
            topBtn.TextAlign = ContentAlignment.MiddleCenter;
            bottomBtn.TextAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// True when at least one ellaVia process exists; the count past one does not change the
        /// result.
        /// </summary>
        private bool CheckellaViaProcess()
        {
            // The process name is matched without the .exe extension.
            Process[] ellaVia = Process.GetProcessesByName("ellaVia");
            if (ellaVia.Length > 0)
            {
                if (ellaVia.GetLength(0) == 1)
                    return true;
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Connects only when obdaNoService reports Running and the form's client is not yet
        /// connected; otherwise it just logs. sc is disposed at the end in every case, so a later
        /// caller must create a new controller first, as CheckClientStartElapsed does.
        /// </summary>
        private void ClientLogon(obdaNo.Client.Client client)
        {
            if (sc.Status.Equals(ServiceControllerStatus.Running))
            {
                if (this.client != null)
                {
                    if (!this.client.IsConnected)
                    {
                        WriteLog(strLogFileName, "Connect to service");
                        // Connect is called outside any try, so an exception from it propagates to
                        // the constructor or to the timer handler.
                        this.client.Connect();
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
        /// Runs on a thread-pool thread because this is System.Timers.Timer. Once the service is
        /// running and the client connects, it builds the menu on the menu's own thread and stops
        /// the timer; otherwise it logs and waits for the next 2-second tick.
        /// </summary>
        private void CheckClientStartElapsed(System.Object sender, System.Timers.ElapsedEventArgs e)
        {
            // A fresh controller is made on each tick, because ClientLogon disposed the previous
            // one.
            sc = new ServiceController("obdaNoService");
            if (sc.Status.Equals(ServiceControllerStatus.Running))
            {
                ClientLogon(client);
                if (client.IsConnected)
                {
                    // Invoke blocks this pool thread until initSlideMenu finishes on the UI
                    // thread, where WinForms requires controls to be touched.
                    this.Invoke((MethodInvoker)initSlideMenu);
                    CheckClientStart.Enabled = false;
                    CheckClientStart.Dispose();
                    WriteLog(strLogFileName, "Connect to service, stop retry");
                }
                else
                {
                    WriteLog(strLogFileName, "1. Can't connect to service retry every 2 seconds.");
                    //반복해서 체크
                }
            }
            else
            {
                WriteLog(strLogFileName, "2. Can't connect to service retry every 2 seconds.");
                //반복해서 체크
            }
            sc.Dispose();
        }

        /// <summary>
        /// Builds the menu state from the service: it reads each device type's lock status, counts
        /// the locked ones, sets the title and buttons, then reapplies the layout. It must run on
        /// the UI thread; the timer path reaches it through Invoke.
        /// </summary>
        private void initSlideMenu()
        {
            RHDLockStatus = client.GetDevLockStatus(DeviceType.RHD);
            ODDLockStatus = client.GetDevLockStatus(DeviceType.ODD);
            FPYLockStatus = client.GetDevLockStatus(DeviceType.FPY);
            NHDLockStatus = client.GetDevLockStatus(DeviceType.NHD);
            PrinterLockStatus = client.GetDevLockStatus(DeviceType.Printer);
            BTLockStatus = client.GetDevLockStatus(DeviceType.BT);
            IRLockStatus = client.GetDevLockStatus(DeviceType.IR);
            SerPortLockStatus = client.GetDevLockStatus(DeviceType.SerPort);
            ParPortLockStatus = client.GetDevLockStatus(DeviceType.ParPort);

            // LockDeviceCount queries the client for all nine statuses itself and overwrites the
            // fields before counting.
            iLockCount = LockDeviceCount();
            WriteLog(strLogFileName, "Lock Count = " + iLockCount);

            ChangeUIDescription();
            WriteLog(strLogFileName, "topBtn.Enabled status = " + topBtn.Enabled);
            WriteLog(strLogFileName, "tbottomBtn.Enabled status " + bottomBtn.Enabled);
            WriteLog(strLogFileName, "titleLabel.Text = " + titleLabel.Text);

            // Layout is reapplied after the text changes; DocksOnTranslucentParent is switched on
            // for both buttons here and in both constructor fallbacks.
            this.AppName = "Alririo obdaNo Management";
            this.topBtn.DocksOnTranslucentParent = true;
            this.bottomBtn.DocksOnTranslucentParent = true;
            this.SetFormSize();

            this.btnFocus.Focus();
        }

        /// <summary>
        /// Created in the constructor before ClientLogon; every lock query and command goes through
        /// it.
        /// </summary>
        obdaNo.Client.Client client = null;

        /// <summary>
        /// Lock device count
        /// </summary>
        public int LockDeviceCount()
        {
            // Each device type adds one only when its status is exactly Locked, so the result
            // ranges from 0 to 9. For example, RHD and Printer Locked with every other status
            // anything else gives 2.
            int LockDevCount = 0;
            // The public status fields are refreshed as a side effect, so callers can read them
            // afterwards.
            RHDLockStatus = client.GetDevLockStatus(DeviceType.RHD);
            ODDLockStatus = client.GetDevLockStatus(DeviceType.ODD);
            FPYLockStatus = client.GetDevLockStatus(DeviceType.FPY);
            NHDLockStatus = client.GetDevLockStatus(DeviceType.NHD);
            PrinterLockStatus = client.GetDevLockStatus(DeviceType.Printer);
            BTLockStatus = client.GetDevLockStatus(DeviceType.BT);
            IRLockStatus = client.GetDevLockStatus(DeviceType.IR);
            SerPortLockStatus = client.GetDevLockStatus(DeviceType.SerPort);
            ParPortLockStatus = client.GetDevLockStatus(DeviceType.ParPort);

            if (RHDLockStatus == LockStatus.Locked)
            {
                LockDevCount += 1;
            }
            if (ODDLockStatus == LockStatus.Locked)
            {
                LockDevCount += 1;
            }
            if (FPYLockStatus == LockStatus.Locked)
            {
                LockDevCount += 1;
            }
            if (NHDLockStatus == LockStatus.Locked)
            {
                LockDevCount += 1;
            }
            if (PrinterLockStatus == LockStatus.Locked)
            {
                LockDevCount += 1;
            }
            if (BTLockStatus == LockStatus.Locked)
            {
                LockDevCount += 1;
            }
            if (IRLockStatus == LockStatus.Locked)
            {
                LockDevCount += 1;
            }
            if (SerPortLockStatus == LockStatus.Locked)
            {
                LockDevCount += 1;
            }
            if (ParPortLockStatus == LockStatus.Locked)
            {
                LockDevCount += 1;
            }
            WriteLog(strLogFileName, "Lock devices count = " + LockDevCount);
            return LockDevCount;
        }

        /// <summary>
        /// Each time the menu becomes visible, the lock count is read again from the service and
        /// the title and buttons are rebuilt, so changes made elsewhere, such as through the main
        /// UI, show up on the next opening. Hiding the menu does nothing.
        /// </summary>
        private void obdaNoMenu_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                WriteLog(strLogFileName, "Start to show slide menu");
                iLockCount = LockDeviceCount();
                ChangeUIDescription();
                btnFocus.Focus();
                // Refresh repaints at once; focus is parked on btnFocus both before and after it.
                this.Refresh();
                btnFocus.Focus();
            }
        }

        /// <summary>
        /// Maps iLockCount to the title and the buttons: all locked enables only unlock, none
        /// locked enables only lock, and anything between enables both. A partial count is prefixed
        /// with its number, so 3 gives "3 " followed by the moredevicesarelocked label's text.
        /// </summary>
        private void ChangeUIDescription()
        {
            if (iLockCount == Constant.TotalDeviceCount)
            {
                topBtn.Enabled = false;
                bottomBtn.Enabled = true;
                titleLabel.Text = AlldevicesArelocked.Text;
                btnFocus.Focus();
            }
            else if (iLockCount == 0)
            {
                btnFocus.Focus();
                topBtn.Enabled = true;
                bottomBtn.Enabled = false;
                titleLabel.Text = NodeviceIslocked.Text;
                btnFocus.Focus();
            }
            else if (iLockCount == 1)
            {
                btnFocus.Focus();
                topBtn.Enabled = true;
                bottomBtn.Enabled = true;
                titleLabel.Text = "1 " + oneDeviceLocked.Text;
                btnFocus.Focus();
            }
            else
            {
                btnFocus.Focus();
                topBtn.Enabled = true;
                bottomBtn.Enabled = true;
                titleLabel.Text = iLockCount.ToString() + " " + moredevicesarelocked.Text;
                btnFocus.Focus();
            }

            // Applied after the title is set: unless the user is an administrator and a password
            // already exists, both buttons are disabled and the menu only reports the count.
            if (!(CommonFunction.IsAdmin && instFuncs.PasswordExisted()))
            {
                WriteLog(strLogFileName, "Non administrator user, change locked devices description only.");
                topBtn.Enabled = false;
                bottomBtn.Enabled = false;
                btnFocus.Focus();
            }
        }

        /// <summary>
        /// If no password exists, shows the new-password dialog modally over the menu. The dialog
        /// result is only logged: bSetPWDStatus is then reset and set true solely when
        /// PasswordExisted now reports a password, so OK without a stored password still yields
        /// false. Any exception also yields false.
        /// </summary>
        private void SetPassword()
        {
            try
            {

                if (!instFuncs.PasswordExisted())
                {
                    WriteLog(strLogFileName, "Password existed");
                    PasswordSetupDialog passwordSetupDialog = new PasswordSetupDialog(PasswordOperation.NewPassword, false);
                    var dialogResult = passwordSetupDialog.ShowDialog(this);
                    switch (dialogResult)
                    {
                        case System.Windows.Forms.DialogResult.OK:

                            WriteLog(strLogFileName, "Set password success");

                            bSetPWDStatus = true;
                            break;

                        case System.Windows.Forms.DialogResult.Cancel:
                            WriteLog(strLogFileName, "Set password failed");
                            bSetPWDStatus = false;
                            break;

                        default:
                            WriteLog(strLogFileName, "Set password failed");
                            bSetPWDStatus = false;
                            break;
                    }
                }
                else
                {
                    WriteLog(strLogFileName, "Password Not existed");
                }

                //Detect result
                bSetPWDStatus = false;
                if (instFuncs.PasswordExisted())
                {
                    WriteLog(strLogFileName, "Password existed");
                    bSetPWDStatus = true;
                }
            }
            catch
            {
                bSetPWDStatus = false;
            }
        }

        /// <summary>
        /// Logging is enabled only when the machine-wide obdaNo log value "UI" is 1. A missing key
        /// or value throws, and the catch leaves logging off.
        /// </summary>
        private void bCheckLogState()
        {
            try
            {
                // Convert.ToInt32 is applied to the value's text: "1" turns logging on, any other
                // number turns it off, and non-numeric text throws into the catch.
                using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey("Software\\alririo\\Empowering Technology 3.0\\log\\obdaNo", false))
                    if (Convert.ToInt32(subKey.GetValue("UI").ToString()) == 1)
                    {
                        bShowLog = true;
                        if (!Directory.Exists(strLogDir))
                        {
                            // WriteLog creates files but not folders, so the folder must exist
                            // before the first write.
                            Directory.CreateDirectory(strLogDir);
                            //创建文件夹
                        }
                    }
                    else
                        bShowLog = false;
            }
            catch (Exception)
            {
                bShowLog = false;
            }
        }

        /// <summary>
        /// Write log
        /// </summary>
        /// <param name="strLogFileName"></param>
        /// <param name="strLog"></param>
        public void WriteLog(string strLogFileName, string strLog)
        {
            DateTime dtLogTime;
            StreamWriter swLogWriter;
            try
            {
                if (bShowLog == true)
                {
                    dtLogTime = DateTime.Now;

                    if (File.Exists(strLogFileName))
                    {
                        swLogWriter = File.AppendText(strLogFileName);
                        swLogWriter.WriteLine(dtLogTime.ToString() + " " + strLog);
                        swLogWriter.Close();
                    }
                    else
                    {
                        swLogWriter = File.CreateText(strLogFileName);
                        swLogWriter.WriteLine(dtLogTime.ToString() + " " + strLog);
                        swLogWriter.Close();
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Empty handler; within this code btnFocus is used only as a place to park keyboard focus.
        /// </summary>
        private void btnFocus_Click(object sender, EventArgs e)
        {
        }
    }
}
