/*
 * Builds the main window of the obdaNo device-lock tool and decides whether it is usable at all.
 * The constructor switches the thread's UI culture to the parent of the current one, then loads
 * the designer controls. Only when the node-management check reports Unmanaged and the user is an
 * administrator does it go further: it makes sure the registry root exists, asks for a first
 * password if none is stored, logs on a Client and listens for its lock-status changes, then picks
 * a UI type, lays out the controls and seeds instLabel. Other users instead see a privilege
 * dialog, and the form shrinks to nothing unless an administrator has a password. Any exception is
 * caught and logged, so the form is still created even if setup fails part way.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using obdaNo.Client;

using Framework.Library;
using Framework.UIComponent;
using Framework.Utility;
using Framework.PasswordCenter.Dialog;
using Framework.PasswordCenter;
using System.Threading;
using System.Runtime.InteropServices;
using Framework.Library.Enum;
using obdaNo.Serv.Interface;
using System.Management;
using System.Security.Principal;

namespace ellaVia
{
    public partial class obdaNo_Commercial : ComForm
	{

        # region define variable area

        private bool                    bAuthPageInitialized                = false;
        private bool                    bSettingPageInitialized             = false;
        /// <summary>
        /// Readonly, so it can only be assigned in a constructor. It is set only on the
        /// administrator path, so on every other path it keeps the enum's default value.
        /// </summary>
        private readonly Enum.UIType    CurUIType;

        private string                  strHotkeyOrig                       = null;

        private int                     iCurrentAutoLockTime                = 1;

        private int                     ListViewWidth1                      = 0;
        private int                     ListViewWidth2                      = 0;

        public  Client                  client                              = null;

        private PasswordFunctions       instFuncs                           = new PasswordFunctions();
        private AuthPageFunctions       instAuthFuncs;

        /// <summary>
        /// Two overloads each of ShowWindow and SetForegroundWindow exist: one takes IntPtr handles
        /// and the other takes uint handles.
        /// </summary>
        [DllImport( "user32.dll" )]
        static extern bool ShowWindow( IntPtr hWnd, int nCmdShow );

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        static extern int FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("USER32.DLL", SetLastError = true)]
        static extern bool ShowWindow(uint hwnd, int nCmdShow);  

        [DllImport("USER32.DLL", SetLastError = true)]
        static extern uint SetForegroundWindow(uint hwnd);

        /// <summary>
        /// Win32 ShowWindow command value that restores a minimized or maximized window to its
        /// normal size and position.
        /// </summary>
        public  const int SW_RESTORE = 9;

        private string                  strTmpHotKeyData                    = "255";
        private string                  strTmpHotKeyModifiers               = "255";
        private bool                    bSetNewHotKey                       = true;
        private int                     HotKeyModifiers                     = 0;
        private int                     HotKeyData                          = 0;

        /// <summary>
        /// Filled in only on the administrator path by registering a named window message. On other
        /// paths it stays 0.
        /// </summary>
        private uint                    LanScopeMessageId;

        /// <summary>
        /// Committed lock state for each of the nine device kinds. All of them start at NoStatus
        /// until the client reports real values.
        /// </summary>
        public LockStatus               RHDLockStatus                       = LockStatus.NoStatus;
        public LockStatus               ODDLockStatus                       = LockStatus.NoStatus;
        public LockStatus               FPYLockStatus                       = LockStatus.NoStatus;
        public LockStatus               NHDLockStatus                       = LockStatus.NoStatus;
        public LockStatus               BTLockStatus                        = LockStatus.NoStatus;
        public LockStatus               IRLockStatus                        = LockStatus.NoStatus;
        public LockStatus               PrinterLockStatus                   = LockStatus.NoStatus;
        public LockStatus               SerPortLockStatus                   = LockStatus.NoStatus;
        public LockStatus               ParPortLockStatus                   = LockStatus.NoStatus;

        /// <summary>
        /// A parallel set of the same nine device kinds, kept apart from the committed values
        /// above. Each also starts at NoStatus.
        /// </summary>
        public LockStatus               tmpRHDLockStatus                    = LockStatus.NoStatus;
        public LockStatus               tmpODDLockStatus                    = LockStatus.NoStatus;
        public LockStatus               tmpFPYLockStatus                    = LockStatus.NoStatus;
        public LockStatus               tmpNHDLockStatus                    = LockStatus.NoStatus;
        public LockStatus               tmpBTLockStatus                     = LockStatus.NoStatus;
        public LockStatus               tmpIRLockStatus                     = LockStatus.NoStatus;
        public LockStatus               tmpPrinterLockStatus                = LockStatus.NoStatus;
        public LockStatus               tmpSerPortLockStatus                = LockStatus.NoStatus;
        public LockStatus               tmpParPortLockStatus                = LockStatus.NoStatus;

        public  bool                    bSettingChange                      = false;
        /// <summary>
        /// Starts true and is changed only when the first-password dialog runs. It therefore stays
        /// true when a password already exists or the node is managed.
        /// </summary>
        public  bool                    bSetPWDStatus                       = true;

        private bool                    AuthPageVisiable                    = false;

        /// <summary>
        /// Expands %PUBLIC% once, when the form is created. For example, if %PUBLIC% is
        /// C:\Users\Public, the log lands in C:\Users\Public\Documents\Log\obdaNoMainUI.txt, which
        /// sits inside strLogDir on the next line.
        /// </summary>
        private string                  strLogFileName                      = System.Environment.ExpandEnvironmentVariables("%PUBLIC%") + "\\Documents\\Log\\obdaNoMainUI.txt";
        private string                  strLogDir                           = System.Environment.ExpandEnvironmentVariables("%PUBLIC%") + "\\Documents\\Log\\";
        private bool                    bShowLog                            = false;

        /// <summary>
        /// Defaults to true and is cleared only in the non-administrator branch. On a managed node
        /// that branch never runs, so the flag stays true and only the password check decides
        /// whether the form is hidden.
        /// </summary>
        private bool                    ISAdminUser                         = true;

        /// <summary>
        /// Receives the original text of label_Minute in the constructor.
        /// </summary>
        public  string                  strTempMinutes                      = "";

        private EventWaitHandle         passwdMutex;
        private string                  strAutoLockMins;
        private int                     radbtn_rdonly_offset                = 0;
        private int                     radbtn_lock_offset                  = 0;
        private int                     radbtn_unlock_offset                = 0;
        private int                     in_sep1_offset                      = 0;
        private int                     in_sep2_offset                      = 0;
        private int                     in_sep3_offset                      = 0;
        private int                     in_text1_offset                     = 0;
        private int                     in_text2_offset                     = 0;
        private int                     in_text3_offset                     = 0;
        private int                     in_text4_offset                     = 0;
        private int                     in_label1_size                      = 0;
        private int                     in_label2_size                      = 0;
        private int                     in_label3_size                      = 0;
        private int                     in_label4_size                      = 0;

        private string                  parentCultureName                   = "";

        private bool                    bEnterCheckPWDDlg                   = false;
        private bool                    bShowHelp                           = false;

        /// <summary>
        /// Non-generic list that starts empty.
        /// </summary>
        private System.Collections.ArrayList
                                        aryFixedDriveList                   = new System.Collections.ArrayList();

        private string                  strCurSelectedDrive                 = "";

        private System.ComponentModel.IContainer
                                        components                          = null;
        #endregion

        #region Define UI Control Area
         /// <summary>
         /// The three tab pages below each get a tab image set in the constructor. Tab index 0 is
         /// selected at the end of construction.
         /// </summary>
         private  MainTab               obdaNoTab;
         private  Framework.UIComponent.TabPage  DevicePage;
         private  Framework.UIComponent.TabPage  AuthPage;
         private  Framework.UIComponent.TabPage  SettingPage;

         private  Framework.UIComponent.Label  label_Desp_ShortcutKey;
         private  Framework.UIComponent.Label  label_Unlock;
         private  Framework.UIComponent.Label  label_Locked;
         private  Framework.UIComponent.Label  label_RDOnly;
         private  Framework.UIComponent.Label  label_DeviceName;
         private  Framework.UIComponent.Label  label_Settings;
         private  Framework.UIComponent.Label  label_Authorization;
         private  Framework.UIComponent.Label  label_Devices;
         private  System.Windows.Forms.Label   label_Desp1;
         private  Framework.UIComponent.Label  label_RHD;
         private  Framework.UIComponent.Label  label_AllDevice;
         private  Framework.UIComponent.Label  label_FPY;
         private  Framework.UIComponent.Label  label_ODD;
         private  Framework.UIComponent.Label  label_IR;
         private  Framework.UIComponent.Label  label_BT;
         private  Framework.UIComponent.Label  label_Printer;
         private  Framework.UIComponent.Label  label_NHD;
         private  Framework.UIComponent.Label  label_ParPorts;
         private  Framework.UIComponent.Label  label_SerPorts;

         private  Framework.UIComponent.RadioButton
                                        radBtn_AllDevice_Lock;
         private  Framework.UIComponent.RadioButton
                                        radBtn_ParPort_Unlock;
         private  Framework.UIComponent.RadioButton
                                        radBtn_ParPort_Lock;
         private  Framework.UIComponent.RadioButton
                                        radBtn_SerPort_Unlock;
         private  Framework.UIComponent.RadioButton
                                        radBtn_SerPort_Lock;
         private  Framework.UIComponent.RadioButton
                                        radBtn_IR_Unlock;
         private  Framework.UIComponent.RadioButton
                                        radBtn_IR_Lock;
         private  Framework.UIComponent.RadioButton
                                        radBtn_Printer_Unlock;
         private  Framework.UIComponent.RadioButton
                                        radBtn_Printer_Lock;
         private  Framework.UIComponent.RadioButton
                                        radBtn_NHD_RdOnly;
         private  Framework.UIComponent.RadioButton
                                        radBtn_NHD_Unlock;
         private  Framework.UIComponent.RadioButton
                                        radBtn_NHD_Lock;
         private  Framework.UIComponent.RadioButton
                                        radBtn_FPY_RdOnly;
         private  Framework.UIComponent.RadioButton
                                        radBtn_FPY_Unlock;
         private  Framework.UIComponent.RadioButton
                                        radBtn_FPY_Lock;
         private  Framework.UIComponent.RadioButton
                                        radBtn_ODD_RdOnly;
         private  Framework.UIComponent.RadioButton
                                        radBtn_ODD_Unlock;
         private  Framework.UIComponent.RadioButton
                                        radBtn_ODD_Lock;
         private  Framework.UIComponent.RadioButton
                                        radBtn_RHD_RdOnly;
         private  Framework.UIComponent.RadioButton
                                        radBtn_RHD_Unlock;
         private  Framework.UIComponent.RadioButton
                                        radBtn_RHD_Lock;
         private  Framework.UIComponent.RadioButton
                                        radBtn_AllDevice_Unlock;
         private  Framework.UIComponent.RadioButton
                                        radBtn_BT_Unlock;
         private  Framework.UIComponent.RadioButton
                                        radBtn_BT_Lock;


         private  System.Windows.Forms.PictureBox
                                        picBox_AllDevices;
         private  System.Windows.Forms.PictureBox
                                        picBox_ParPort;
         private  System.Windows.Forms.PictureBox
                                        picBox_SerPort;
         private  System.Windows.Forms.PictureBox
                                        picBox_IR;
         private  System.Windows.Forms.PictureBox
                                        picBox_BT;
         private  System.Windows.Forms.PictureBox
                                        picBox_Printer;
         private  System.Windows.Forms.PictureBox
                                        picBox_NHD;
         private  System.Windows.Forms.PictureBox
                                        picBox_FPY;
         private  System.Windows.Forms.PictureBox
                                        picBox_ODD;
         private  System.Windows.Forms.PictureBox
                                        picBox_RHD;

         private  System.Windows.Forms.Panel
                                        panel_AllDevice;
         private  System.Windows.Forms.Panel
                                        panel_RHD;
         private  System.Windows.Forms.Panel
                                        panel_SerPort;
         private  System.Windows.Forms.Panel
                                        panel_IR;
         private  System.Windows.Forms.Panel
                                        panel_BT;
         private  System.Windows.Forms.Panel
                                        panel_Printer;
         private  System.Windows.Forms.Panel
                                        panel_NHD;
         private  System.Windows.Forms.Panel
                                        panel_FPY;
         private  System.Windows.Forms.Panel
                                        panel_ODD;
         private  System.Windows.Forms.Panel
                                        panel_ParPort;

         private  System.Windows.Forms.PictureBox
                                        picBox_Desp;

         private  System.Windows.Forms.Label
                                        label_Desp;
         private  Framework.UIComponent.Button
                                        btn_Apply;
         private  Framework.UIComponent.Label
                                        label_Desp3;
         private  Framework.UIComponent.ListView
                                        listView_Devices;
         private  System.Windows.Forms.Label
                                        label_Desp2;
         private  ColumnHeader          Device_Name;
         private  ColumnHeader          Status;

         private  Framework.UIComponent.Button
                                        btn_Disable;
         private  Framework.UIComponent.Button
                                        btn_Auth;
         private  System.Windows.Forms.PictureBox
                                        picBox_SepLine_1;
         private  Framework.UIComponent.Label
                                        label_Desp_ShortCut_Desp2;
         private  Framework.UIComponent.TextBox
                                        txtBox_ShortCut;

         private  Framework.UIComponent.Label
                                        label_AutoLock_Desp1;
         private  System.Windows.Forms.PictureBox
                                        picBox_SepLine_2;
         private  Framework.UIComponent.Label
                                        label_Wait;
         private  Framework.UIComponent.CheckBox
                                        chkBox_AutoLock;
         private  Framework.UIComponent.Label
                                        label_Minute;
         private  NumericUpDown         AutoLockTime;

        private  Framework.UIComponent.Label
                                        label_Unauthorized;
         private  Framework.UIComponent.Label
                                        label_Authorized;
        
        private  Framework.UIComponent.Label
                                        label_RSD;

         private  Framework.UIComponent.Button
                                        btn_SetPWD;
         private  Framework.UIComponent.Label
                                        label2;
         private  System.Windows.Forms.PictureBox
                                        pictureBox1;
         private  Framework.UIComponent.Label
                                        label1;
         /// <summary>
         /// Receives the texts and locations of the four column-header labels (device name,
         /// read-only, locked, unlock) during construction.
         /// </summary>
         private  obdaNoLabel             instLabel;

        private string[] strAryExcluDrive;

        #endregion
        #region UI Initialize Area


        #region constructor and destructor
        /// <summary>
        /// Checked fresh on every read. It wraps the current process's Windows identity in a
        /// principal and tests membership in the built-in Guest role.
        /// </summary>
        static bool IsGuest
        {
            get
            {
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                WindowsPrincipal wp = new WindowsPrincipal(identity);

                return wp.IsInRole(WindowsBuiltInRole.Guest);
            }
        }
      

        /// <summary>
        /// The order below matters. Culture is set before InitializeComponent so resources load in
        /// that culture, and the controls must exist before anything touches them.
        /// </summary>
        public obdaNo_Commercial()
		{
            try
            {
                String cultureInfo = Framework.Utility.eAPHelper.GetCurrentUICulture().ToString();
                // Uses the parent of the reported culture. For example, "fr-FR" becomes "fr". A
                // neutral culture such as "fr" becomes the invariant culture, whose name prints as
                // an empty string.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(cultureInfo).Parent;
                parentCultureName = System.Threading.Thread.CurrentThread.CurrentUICulture.ToString();
                
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                btn_Apply.Enabled = false;
                // Keeps the designer width but forces the description label to 32 pixels high.
                label_Desp.Size = new System.Drawing.Size(label_Desp.Size.Width, 32);

                // Called before the first WriteLog in the constructor.
                bCheckLogState();

                WriteLog(strLogFileName, "obdaNo Main UI constructor");

                //Lansope management
                if (CommonFunction.CheckCurrentNodeManaged() == Enum.LanScopeStatus.Unmanaged)
                {
                    WriteLog(strLogFileName, "LanScope doesn't manage this client");

                    // Only administrators get the full setup. The else branch handles everyone
                    // else.
                    if (CommonFunction.IsAdmin)
                    {
                        WriteLog(strLogFileName, "Administrator user");

                        // The obdaNo registry root is created before the password check and the
                        // caption write, which both may rely on it existing.
                        createObdanoRegKeyRoot();

                        // The first-run password prompt appears only when no password is stored
                        // yet.
                        if (!(instFuncs.PasswordExisted()))
                        {
                            WriteLog(strLogFileName, "obdaNo_Commercial(), Password not existed");

                            PasswordSetupDialog dlgPasswordSetup
                                            = new PasswordSetupDialog(Framework.Library.Enum.PasswordOperation.SetPassword,
                                                                                            false);
                            WriteLog(strLogFileName, "obdaNo_Commercial(), 1");

                            // The dialog caption is written to the registry before the dialog is
                            // shown modally.
                            SetPwdDlgCaptionToReg(dlgPasswordSetup.Text);

                            WriteLog(strLogFileName, "obdaNo_Commercial(), 2" );

                            // Only OK counts as success. Cancel and any other result, such as
                            // closing the dialog some other way, leave bSetPWDStatus false. Setup
                            // continues either way, and the later hide check decides whether the
                            // form is shown.
                            switch (dlgPasswordSetup.ShowDialog())
                            {
                                case DialogResult.OK:
                                    WriteLog(strLogFileName, "Set password success");
                                    bSetPWDStatus = true;
                                    break;
                                case DialogResult.Cancel:
                                    WriteLog(strLogFileName, "Set password fail");
                                    bSetPWDStatus = false;
                                    break;
                                default:
                                    WriteLog(strLogFileName, "Set password fail");
                                    bSetPWDStatus = false;
                                    break;
                            }
                            // Forms shown with ShowDialog are not disposed when they close, so the
                            // dialog is released explicitly here.
                            dlgPasswordSetup.Dispose();

                            WriteLog(strLogFileName, "obdaNo_Commercial(), 3");

                        }

                        this.btn_Apply.Enabled = false;

                        // If ClientLogon throws, the handler is never attached and the rest of the
                        // layout setup is skipped. Control jumps to the catch at the end, which
                        // only logs.
                        client = new Client();
                        WriteLog(strLogFileName, "Client Log on");
                        CommonFunction.ClientLogon(client);
                        WriteLog(strLogFileName, "Client Log on success");
                        // The lock-status handler is attached only after logon has returned, so
                        // changes are reported through the logged-on client.
                        client.LockStatusChanged += new LockStatusChangedHandler(client_LockStatusChanged);
                        WriteLog(strLogFileName, "Add Lock status changed event");

                        // This is the only assignment of the readonly UI type. Its value picks the
                        // layout tweaks just below.
                        CurUIType = SetUIType();
                        WriteLog(strLogFileName, CurUIType.ToString());

                        // For the 120 DPI layout, the device page moves down 10 pixels and the tab
                        // size grows by 1.25, the ratio of 120 to 96 DPI. The int cast truncates,
                        // so a tab 83 wide becomes 103 rather than 103.75.
                        if (CurUIType == Enum.UIType.TravelMate_120DPI)
                        {
                            this.DevicePage.Location = new Point(DevicePage.Location.X, DevicePage.Location.Y + 10);
                            obdaNoTab.WidthOfTab = (int)( obdaNoTab.WidthOfTab * 1.25 );
                            obdaNoTab.HeightOfTab = (int)( obdaNoTab.HeightOfTab* 1.25 );
                        }
                        // Runs after the DPI scaling so that position changes see the final tab
                        // size.
                        ModifyUIPostion();

                        WriteLog(strLogFileName, "Start to Init control status");
                        initControls();
                        WriteLog(strLogFileName, "Init control status success");
                        
                        this.obdaNoTab.TabIndex = 2;

                        // Copies each header label's text and position into instLabel, so it can
                        // draw the same four captions at the same spots.
                        instLabel.FirstLabelValue       = this.label_DeviceName.Text;
                        instLabel.FirstLabelPos         = this.label_DeviceName.Location;

                        instLabel.SecondLabelValue      = this.label_RDOnly.Text;
                        instLabel.SecondLabelPos        = this.label_RDOnly.Location;

                        instLabel.ThirdLabelValue       = this.label_Locked.Text;
                        instLabel.ThirdLabelPos         = this.label_Locked.Location;

                        instLabel.ForthLabelValue       = this.label_Unlock.Text;
                        instLabel.ForthLabelPos         = this.label_Unlock.Location;

                        WriteLog(strLogFileName, "Start to init device icon's stauts");
                        SetDeviceIcon();
                        WriteLog(strLogFileName, "Start to init device icon's stauts success");

                        SetFormLayout();

                        WriteLog(strLogFileName, "Get LANScope register windows handle");

                        // The message id returned for the named string is kept in
                        // LanScopeMessageId. Before this line it is 0.
                        LanScopeMessageId = Win32Lib.RegisterWindowMessage(Constant.REGSTR_ADMINWORK_MANAGEMENT);

                        // Only the Devices tab gets the H image variant, matching the selection of
                        // tab 0 at the end. The Authorization and Settings tabs get the N
                        // variants.
                        AuthPage.TabImage = ellaVia.Properties.Resources.MainIcon_Authorization_N;
                        DevicePage.TabImage = ellaVia.Properties.Resources.MainIcon_Devices_H;
                        SettingPage.TabImage = ellaVia.Properties.Resources.MainIcon_Settings_N;

                        // Saves the minute label's text as the designer or resources left it,
                        // before any later code changes it.
                        strTempMinutes = this.label_Minute.Text;

                        // The start position is computed from the form's current size, so it
                        // depends on the layout changes made above.
                        this.Location = eAPHelper.GetApStartPosition(this.Size);

                        // A fresh Mutex is created at the end of administrator setup.
                        mutex = new Mutex();
                    }
                    else
                    {
                        // Cleared here so the hide check below collapses the form for
                        // non-administrators, even when a password exists.
                        ISAdminUser = false;

                        // Guests and other non-administrator users get different modal dialogs.
                        // Both are shown before the form is hidden.
                        if (obdaNo_Commercial.IsGuest)
                        {
                            UserPrivilege_GuestUser instGuestUserDLG = new UserPrivilege_GuestUser();
                            instGuestUserDLG.ShowDialog();
                        }
                        else
                        {
                            UserPrivilege instUserDLG = new UserPrivilege();
                            instUserDLG.ShowDialog();
                        }
                    }
                }

                //Hide the form if current user isn't administrator or no password is set
                if (!(ISAdminUser && instFuncs.PasswordExisted()))
                {
                    // Removing the border and setting the size to 0 by 0 makes the window
                    // effectively invisible without closing it.
                    this.FormBorderStyle = FormBorderStyle.None;
                    this.Size = new Size(0, 0);
                }

                // These last steps run on every path, including for non-administrators and managed
                // nodes, because they sit outside the branches above.
                picBox_Desp.Image = ellaVia.Properties.Resources.TM_120_RM_U_NEW;

                picBox_Desp.Location = new Point(picBox_Desp.Location.X, picBox_Desp.Location.Y + 5);
                this.obdaNoTab.SelectedIndex = 0;
            }
            catch (System.Exception exp)
            {
                // Logs the full exception text, including its stack trace. The constructor then
                // returns normally, so a partly initialized form can still be shown.
                WriteLog(strLogFileName, "obdaNo_Commercial(), " + exp.ToString());
            }
             
        }
        #endregion
        #endregion
    }
}
