/*
 * Declares the fields and native imports of a partial WinForms form derived from FormEx. The form
 * shows a tab control with device, authorization and settings pages. On those pages a row of
 * controls for each device category offers lock and unlock choices, and some rows add a read-only
 * choice. The user32 and kernel32 imports let the form find a window by class or title, restore
 * it, bring it forward and read its class name or the last error. Dispose frees the components
 * container before the base form releases its own resources.
 */
namespace ellaVia
{
    using Framework.UIComponent;
    using Framework.Utility;
    using System;
    using System.Runtime.InteropServices;
    using System.ServiceProcess;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public partial class obdaNo : FormEx
    {
        /// <summary>
        /// Win32 ShowWindow command value that restores a minimized or maximized window to its
        /// normal size and position; either ShowWindow import below accepts it as nCmdShow.
        /// </summary>
        public const int SW_RESTORE = 9;

        /// <summary>
        /// Tab control whose pages are the three TabPage fields that follow: DevicePage, AuthPage
        /// and SettingPage.
        /// </summary>
        private Framework.UIComponent.MainTab obdaNoTab;
        private Framework.UIComponent.TabPage DevicePage;
        private Framework.UIComponent.TabPage AuthPage;
        private System.Windows.Forms.Label label_Desp1;
        private Framework.UIComponent.TabPage SettingPage;
        private Framework.UIComponent.Label label_Desp_ShortcutKey;
        private Framework.UIComponent.Label label_Unlock;
        private Framework.UIComponent.Label label_Locked;
        private Framework.UIComponent.Label label_RDOnly;
        private Framework.UIComponent.Label label_DeviceName;
        private Framework.UIComponent.Label label_Settings;
        private Framework.UIComponent.Label label_Authorization;
        private Framework.UIComponent.Label label_Devices;
        /// <summary>
        /// One picture box per device category, ten in all, matching the ten category labels and
        /// the ten panels further down.
        /// </summary>
        private System.Windows.Forms.PictureBox picBox_AllDevices;
        private System.Windows.Forms.PictureBox picBox_ParPort;
        private System.Windows.Forms.PictureBox picBox_SerPort;
        private System.Windows.Forms.PictureBox picBox_IR;
        private System.Windows.Forms.PictureBox picBox_BT;
        private System.Windows.Forms.PictureBox picBox_Printer;
        private System.Windows.Forms.PictureBox picBox_NHD;
        private System.Windows.Forms.PictureBox picBox_FPY;
        private System.Windows.Forms.PictureBox picBox_ODD;
        private System.Windows.Forms.PictureBox picBox_RHD;
        private Framework.UIComponent.Label label_RHD;
        private Framework.UIComponent.Label label_AllDevice;
        private Framework.UIComponent.Label label_FPY;
        private Framework.UIComponent.Label label_ODD;
        private Framework.UIComponent.Label label_IR;
        private Framework.UIComponent.Label label_BT;
        private Framework.UIComponent.Label label_Printer;
        private Framework.UIComponent.Label label_NHD;
        private Framework.UIComponent.Label label_ParPorts;
        private Framework.UIComponent.Label label_SerPorts;
        /// <summary>
        /// Each category has a Lock and an Unlock button; NHD, FPY, ODD and RHD also have a RdOnly
        /// button, giving those four categories three states instead of two.
        /// </summary>
        private Framework.UIComponent.RadioButton radBtn_AllDevice_Lock;
        private Framework.UIComponent.RadioButton radBtn_ParPort_Unlock;
        private Framework.UIComponent.RadioButton radBtn_ParPort_Lock;
        private Framework.UIComponent.RadioButton radBtn_SerPort_Unlock;
        private Framework.UIComponent.RadioButton radBtn_SerPort_Lock;
        private Framework.UIComponent.RadioButton radBtn_IR_Unlock;
        private Framework.UIComponent.RadioButton radBtn_IR_Lock;
        private Framework.UIComponent.RadioButton radBtn_Printer_Unlock;
        private Framework.UIComponent.RadioButton radBtn_Printer_Lock;
        private Framework.UIComponent.RadioButton radBtn_NHD_RdOnly;
        private Framework.UIComponent.RadioButton radBtn_NHD_Unlock;
        private Framework.UIComponent.RadioButton radBtn_NHD_Lock;
        private Framework.UIComponent.RadioButton radBtn_FPY_RdOnly;
        private Framework.UIComponent.RadioButton radBtn_FPY_Unlock;
        private Framework.UIComponent.RadioButton radBtn_FPY_Lock;
        private Framework.UIComponent.RadioButton radBtn_ODD_RdOnly;
        private Framework.UIComponent.RadioButton radBtn_ODD_Unlock;
        private Framework.UIComponent.RadioButton radBtn_ODD_Lock;
        private Framework.UIComponent.RadioButton radBtn_RHD_RdOnly;
        private Framework.UIComponent.RadioButton radBtn_RHD_Unlock;
        private Framework.UIComponent.RadioButton radBtn_RHD_Lock;
        private Framework.UIComponent.RadioButton radBtn_AllDevice_Unlock;
        private Framework.UIComponent.RadioButton radBtn_BT_Unlock;
        private Framework.UIComponent.RadioButton radBtn_BT_Lock;
        /// <summary>
        /// One panel per device category, the same ten categories as the picture boxes and labels.
        /// </summary>
        private System.Windows.Forms.Panel panel_AllDevice;
        private System.Windows.Forms.Panel panel_RHD;
        private System.Windows.Forms.Panel panel_SerPort;
        private System.Windows.Forms.Panel panel_IR;
        private System.Windows.Forms.Panel panel_BT;
        private System.Windows.Forms.Panel panel_Printer;
        private System.Windows.Forms.Panel panel_NHD;
        private System.Windows.Forms.Panel panel_FPY;
        private System.Windows.Forms.Panel panel_ODD;
        private System.Windows.Forms.Panel panel_ParPort;
        private System.Windows.Forms.PictureBox picBox_Desp;
        private System.Windows.Forms.Label label_Desp;
        private Framework.UIComponent.Button btn_Apply;
        private Framework.UIComponent.Label label_Desp3;
        /// <summary>
        /// Two columns, Device_Name and Status, so each item carries a name plus one status
        /// subitem.
        /// </summary>
        private Framework.UIComponent.ListView listView_Devices;
        private System.Windows.Forms.ColumnHeader Device_Name;
        private System.Windows.Forms.ColumnHeader Status;
        private Framework.UIComponent.Button btn_Disable;
        private Framework.UIComponent.Button btn_Auth;
        private System.Windows.Forms.PictureBox picBox_SepLine_1;
        private Framework.UIComponent.Label label_Desp_ShortCut_Desp2;
        private Framework.UIComponent.TextBox txtBox_ShortCut;
        private Framework.UIComponent.Label label_AutoLock_Desp1;
        private System.Windows.Forms.PictureBox picBox_SepLine_2;
        private Framework.UIComponent.Label label_Wait;
        private Framework.UIComponent.CheckBox chkBox_AutoLock;
        private Framework.UIComponent.Label label_Minute;
        /// <summary>
        /// Holds its value as a decimal, so code that needs a whole minute count has to convert it.
        /// </summary>
        private System.Windows.Forms.NumericUpDown AutoLockTime;
        private Framework.UIComponent.Label label_Unauthorized;
        private Framework.UIComponent.Label label_Authorized;
        private Framework.UIComponent.Label label_RSD;
        private Framework.UIComponent.Button btn_SetPWD;
        private Framework.UIComponent.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Framework.UIComponent.Label label1;
        private Framework.UIComponent.Label label_Desp2;

        /// <summary>
        /// Readonly, so it can be assigned only in a field initializer or constructor and stays
        /// fixed for the life of the form.
        /// </summary>
        private readonly Enum.UIType CurUIType;
        private obdaNoLabel_ASPIRE instLabel;
        /// <summary>
        /// Message id that RegisterWindowMessage returns for Constant.REGSTR_ADMINWORK_MANAGEMENT;
        /// LanScope registers the same string, so both sides agree on it.
        /// </summary>
        private uint LanScopeMessageId;
        private string[] strAryExcluDrive;
        private AuthPageFunctions instAuthFuncs;
        /// <summary>
        /// Stored as text, so it must be parsed before any arithmetic on minutes.
        /// </summary>
        private string strAutoLockMins;
        /// <summary>
        /// Despite its name this is an EventWaitHandle, so it follows event rules: Set and Reset
        /// signal it, no thread owns it, and any thread may release waiters.
        /// </summary>
        private EventWaitHandle passwdMutex;


        /// <summary>
        /// Returns nonzero if the window was visible before the call, not whether the call
        /// succeeded.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Returns the first top-level window whose class and title both match, or 0 when none
        /// does; passing null for either argument matches any value.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Unicode)]
        private static extern int FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Returns true only when a window class of that name is registered for the module handle
        /// passed as the first argument.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetClassInfo", CharSet = CharSet.Unicode)]
        private static extern bool GetClassInfo(IntPtr hWnd, string lpClassName, object lpWndClass);

        /// <summary>
        /// Windows may refuse to change the foreground window, for example when the calling process
        /// is not in the foreground, and then the call returns false.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow", CharSet = CharSet.Unicode)]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Second ShowWindow overload taking the handle as uint;
        /// both overloads bind to the same user32 export, so the handle must fit in 32 bits for
        /// this form to pass it intact.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint = "ShowWindow", SetLastError = true)]
        private static extern bool ShowWindow(uint hwnd, int nCmdShow);

        /// <summary>
        /// Returns nonzero on success; because SetLastError is true, Marshal.GetLastWin32Error
        /// gives the reason when it fails.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint = "SetForegroundWindow", SetLastError = true)]
        private static extern uint SetForegroundWindow(uint hwnd);

        /// <summary>
        /// Copies at most nMaxCount characters, counting the terminating null, and returns the
        /// count without it, or 0 on failure. With a StringBuilder of capacity 256 and nMaxCount
        /// 256, a class name of up to 255 characters fits.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint = "GetClassName", SetLastError = true)]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        /// <summary>
        /// Reads the calling thread's last Win32 error code straight from kernel32.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetLastError")]
        private static extern int GetLastError();

        /// <summary>
        /// disposing is true when Dispose is called explicitly and false when the finalizer runs.
        /// Managed objects are released only in the first case, because during finalization they
        /// may already have been finalized.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Runs on both paths, so the base form releases its resources whether disposal came
            // from user code or from the finalizer.
            base.Dispose(disposing);
        }
    }
}
