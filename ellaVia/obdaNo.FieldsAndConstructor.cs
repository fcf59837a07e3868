/*
 * Sets up the main device-lock form. The fields hold two lock statuses for each device class, a
 * current one and a tmp copy, all starting Undetermined; they also hold hotkey and auto-lock
 * values, log paths, page flags and the pixel offsets used to place labels and radio buttons. The
 * constructor sets the UI culture to its parent culture, picks the UI type and title image, and
 * builds the controls. Then, only on a node reported Unmanaged and only for an administrator, it
 * makes sure a password exists, logs a Client on, subscribes to its lock-status events, and lays
 * out and fills the controls. ModifyUIPostion reads parentCultureName, instDPISetting and
 * CurUIType, so it must run after they are set; it then rebuilds instLabel, which must happen
 * before the label values are copied in. When the non-administrator path runs or no password
 * exists, the form ends borderless at zero size, and the finalizer closes a help window if help
 * was shown.
 */
using System;
using Framework.UIComponent;

namespace ellaVia
{
    /// <summary>
    /// Class obdaNo.
    /// </summary>
    public partial class obdaNo : FormEx
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The page auth initialized
        /// </summary>
        private bool bAuthPageInitialized = false;
        /// <summary>
        /// The page setting initialized
        /// </summary>
        private bool bSettingPageInitialized = false;
        /// <summary>
        /// The inst funcs
        /// </summary>
        private Framework.PasswordCenter.PasswordFunctions instFuncs = new Framework.PasswordCenter.PasswordFunctions();
        /// <summary>
        /// The inst ui style
        /// </summary>
        private Framework.Library.Enum.UIStyle instUIStyle = Framework.Utility.eAPHelper.GetCurrentUITheme();
        /// <summary>
        /// The inst DPI setting
        /// </summary>
        private Framework.Library.Enum.DPISetting instDPISetting = Framework.Utility.eAPHelper.GetDPISetting();
        /// <summary>
        /// The temporary hot key data
        /// </summary>
        private string strTmpHotKeyData = "255";
        /// <summary>
        /// The temporary hot key modifiers
        /// </summary>
        private string strTmpHotKeyModifiers = "255";
        /// <summary>
        /// The set new hot key flag
        /// </summary>
        private bool bSetNewHotKey = true;
        /// <summary>
        /// The hot key modifiers
        /// </summary>
        private int HotKeyModifiers = 0;
        /// <summary>
        /// The hot key data
        /// </summary>
        private int HotKeyData = 0;
        /// <summary>
        /// The current auto lock time
        /// </summary>
        private int iCurrentAutoLockTime = 1;
        /// <summary>
        /// The original hot key
        /// </summary>
        private string strHotkeyOrig = null;
        /// <summary>
        /// The first list view width
        /// </summary>
        private int ListViewWidth1 = 0;
        /// <summary>
        /// The second list view width
        /// </summary>
        private int ListViewWidth2 = 0;
        /// <summary>
        /// The client
        /// </summary>
        public global::obdaNo.Client.Client client = null;

        /// <summary>
        /// The RHD lock status
        /// </summary>
        public global::obdaNo.Serv.Interface.LockStatus RHDLockStatus = global::obdaNo.Serv.Interface.LockStatus.Undetermined;
        /// <summary>
        /// The ODD lock status
        /// </summary>
        public global::obdaNo.Serv.Interface.LockStatus ODDLockStatus = global::obdaNo.Serv.Interface.LockStatus.Undetermined;
        /// <summary>
        /// The FPY lock status
        /// </summary>
        public global::obdaNo.Serv.Interface.LockStatus FPYLockStatus = global::obdaNo.Serv.Interface.LockStatus.Undetermined;
        /// <summary>
        /// The NHD lock status
        /// </summary>
        public global::obdaNo.Serv.Interface.LockStatus NHDLockStatus = global::obdaNo.Serv.Interface.LockStatus.Undetermined;
        /// <summary>
        /// The bt lock status
        /// </summary>
        public global::obdaNo.Serv.Interface.LockStatus BTLockStatus = global::obdaNo.Serv.Interface.LockStatus.Undetermined; //BT
        /// <summary>
        /// The ir lock status
        /// </summary>
        public global::obdaNo.Serv.Interface.LockStatus IRLockStatus = global::obdaNo.Serv.Interface.LockStatus.Undetermined; //IR
        /// <summary>
        /// The printer lock status
        /// </summary>
        public global::obdaNo.Serv.Interface.LockStatus PrinterLockStatus = global::obdaNo.Serv.Interface.LockStatus.Undetermined; //Printer
        /// <summary>
        /// The serialport lock status
        /// </summary>
        public global::obdaNo.Serv.Interface.LockStatus SerPortLockStatus = global::obdaNo.Serv.Interface.LockStatus.Undetermined; //COM port
        /// <summary>
        /// The parport lock status
        /// </summary>
        public global::obdaNo.Serv.Interface.LockStatus ParPortLockStatus = global::obdaNo.Serv.Interface.LockStatus.Undetermined; //Parallel port

        /// <summary>
        /// The temporary RHD lock status
        /// </summary>
        public global::obdaNo.Serv.Interface.LockStatus tmpRHDLockStatus = global::obdaNo.Serv.Interface.LockStatus.Undetermined;
        /// <summary>
        /// The temporary ODD lock status
        /// </summary>
        public global::obdaNo.Serv.Interface.LockStatus tmpODDLockStatus = global::obdaNo.Serv.Interface.LockStatus.Undetermined;
        /// <summary>
        /// The temporary FPY lock status
        /// </summary>
        public global::obdaNo.Serv.Interface.LockStatus tmpFPYLockStatus = global::obdaNo.Serv.Interface.LockStatus.Undetermined;
        /// <summary>
        /// The temporary NHD lock status
        /// </summary>
        public global::obdaNo.Serv.Interface.LockStatus tmpNHDLockStatus = global::obdaNo.Serv.Interface.LockStatus.Undetermined;
        /// <summary>
        /// The temporary bt lock status
        /// </summary>
        public global::obdaNo.Serv.Interface.LockStatus tmpBTLockStatus = global::obdaNo.Serv.Interface.LockStatus.Undetermined; //BT
        /// <summary>
        /// The temporary ir lock status
        /// </summary>
        public global::obdaNo.Serv.Interface.LockStatus tmpIRLockStatus = global::obdaNo.Serv.Interface.LockStatus.Undetermined; //IR
        /// <summary>
        /// The temporary printer lock status
        /// </summary>
        public global::obdaNo.Serv.Interface.LockStatus tmpPrinterLockStatus = global::obdaNo.Serv.Interface.LockStatus.Undetermined; //Printer
        /// <summary>
        /// The temporary serialport lock status
        /// </summary>
        public global::obdaNo.Serv.Interface.LockStatus tmpSerPortLockStatus = global::obdaNo.Serv.Interface.LockStatus.Undetermined; //COM port
        /// <summary>
        /// The temporary parport lock status
        /// </summary>
        public global::obdaNo.Serv.Interface.LockStatus tmpParPortLockStatus = global::obdaNo.Serv.Interface.LockStatus.Undetermined; //Parallel port

        /// <summary>
        /// The setting change
        /// </summary>
        public bool bSettingChange = false;             
        /// <summary>
        /// The set PWD status
        /// </summary>
        public bool bSetPWDStatus = true;               
        /// <summary>
        /// Authentications the page visiable
        /// </summary>
        private bool AuthPageVisiable = false;            
        /// <summary>
        /// The string log file name
        /// </summary>
        private string strLogFileName = @System.Environment.ExpandEnvironmentVariables("%PUBLIC%") + @"\Documents\Log\obdaNoMainUI.txt";  //Log file name        
        /// <summary>
        /// The string log dir
        /// </summary>
        private string strLogDir = @System.Environment.ExpandEnvironmentVariables("%PUBLIC%") + @"\Documents\Log\";
        /// <summary>
        /// The Boolean show log
        /// </summary>
        private bool bShowLog = false;
        /// <summary>
        /// The Boolean is administrator user
        /// </summary>
        private bool ISAdminUser = true;
        /// <summary>
        /// Determines whether this instance is guest (BOOLEAN)
        /// </summary>
        /// <value><c>true</c> if this instance is guest; otherwise, <c>false</c>.</value>        
        private static bool IsGuest
        {
            // Evaluated again on every read, with nothing cached; being static, it depends on no
            // form state.
            get
            {
                // Takes the Windows identity that the current thread runs as at the moment of the
                // read.
                System.Security.Principal.WindowsIdentity currentUser = System.Security.Principal.WindowsIdentity.GetCurrent();
                System.Security.Principal.WindowsPrincipal wp = new System.Security.Principal.WindowsPrincipal(currentUser);
                // True only when that identity belongs to the built-in Guests group. The
                // constructor uses this only to choose between the two privilege dialogs for a
                // non-administrator.
                return wp.IsInRole(System.Security.Principal.WindowsBuiltInRole.Guest);
            }
        }
        /// <summary>
        /// The string temporary minutes
        /// </summary>
        public string strTempMinutes = "";

        /// <summary>
        /// The radbtn_rdonly offset
        /// </summary>
        int radbtn_rdonly_offset = 0;
        /// <summary>
        /// The radbtn lock offset
        /// </summary>
        int radbtn_lock_offset = 0;
        /// <summary>
        /// The radbtn unlock offset
        /// </summary>
        int radbtn_unlock_offset = 0;
        /// <summary>
        /// The in sep1 offset
        /// </summary>
        int in_sep1_offset = 0;
        /// <summary>
        /// The in sep2 offset
        /// </summary>
        int in_sep2_offset = 0;
        /// <summary>
        /// The in sep3 offset
        /// </summary>
        int in_sep3_offset = 0;
        /// <summary>
        /// The in text1 offset
        /// </summary>
        int in_text1_offset = 0;
        /// <summary>
        /// The in text2 offset
        /// </summary>
        int in_text2_offset = 0;
        /// <summary>
        /// The in text3 offset
        /// </summary>
        int in_text3_offset = 0;
        /// <summary>
        /// The in text4 offset
        /// </summary>
        int in_text4_offset = 0;

        /// <summary>
        /// The in label1 size
        /// </summary>
        int in_label1_size = 0;
        /// <summary>
        /// The in label2 size
        /// </summary>
        int in_label2_size = 0;
        /// <summary>
        /// The in label3 size
        /// </summary>
        int in_label3_size = 0;
        /// <summary>
        /// The in label4 size
        /// </summary>
        int in_label4_size = 0;

        /// <summary>
        /// The parent culture name
        /// </summary>
        string parentCultureName = "";
        /// <summary>
        /// The enter check password dialog flag
        /// </summary>
        private bool bEnterCheckPWDDlg = false;
        /// <summary>
        /// The show help flag
        /// </summary>
        private bool bShowHelp = false;
        /// <summary>
        /// The fixed drive list
        /// </summary>
        private System.Collections.ArrayList aryFixedDriveList = new System.Collections.ArrayList();
        /// <summary>
        /// The current selected drive
        /// </summary>
        private string strCurSelectedDrive = "";

        /// <summary>
        /// Initializes a new instance of the <see cref="obdaNo"/> class.
        /// </summary>
        public obdaNo()
        {
            // The whole constructor runs inside one try. An exception at any step skips every
            // later step, is only logged, and leaves a form that is partly initialised, for
            // example with client still null or the layout offsets still zero.
            try
            {               
                // Set currentUICulture's parent culture to the system language                
                string CurUILang = Framework.Utility.eAPHelper.GetCurrentUICulture().ToString();
                // The parent of a specific culture is its neutral culture: "fr-FR" gives "fr",
                // which ModifyUIPostion later matches as "FR" after ToUpper. If the current UI
                // culture is already neutral, its parent is the invariant culture, whose name is
                // empty, so the layout falls to the default branch. This is set before
                // InitializeComponent, so resource lookups that use the thread's UI culture
                // afterwards see this culture.
                System.Threading.Thread.CurrentThread.CurrentUICulture = (new System.Globalization.CultureInfo(CurUILang)).Parent;
                // Read once here and kept in a field. ModifyUIPostion chooses offsets from this
                // stored name, so changing the thread culture later does not change the layout.
                parentCultureName = System.Threading.Thread.CurrentThread.CurrentUICulture.ToString();


                // CurUIType has to be known this early, because the title image, the 120 DPI tab
                // scaling and the EL case of ModifyUIPostion all test it.
                CurUIType = SetUIType();
                // There is no default here: only the two Aspire UI types get a title image, and
                // any other type leaves AppTextImage unchanged.
                switch (CurUIType)
                {
                    case Enum.UIType.Aspire_96DPI:
                        AppTextImage = ellaVia.Properties.Resources.AS_96_APName_obdaNo;
                        break;
                    case Enum.UIType.Aspire_120DPI:
                        AppTextImage = ellaVia.Properties.Resources.AS_120_APName_obdaNo;
                        break;                   
                    
                }

                // Every control used below (label_Desp, btn_Apply, obdaNoTab, the three pages and
                // the labels) is created by this call, so no control access may move above it.
                InitializeComponent();

                // passwdMutex starts as null. The Disposed and FormClosing handlers are attached
                // before any path that can throw or end early, so they are always in place once
                // this line is reached.
                this.passwdMutex = null;
                this.Disposed += new System.EventHandler(this.CleanMutex_Disposed);
                this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CleanMutex_FormClosing);
                // Starts the fixed-drive list empty on every construction.
                this.aryFixedDriveList.Clear();

                // Keeps the designer width of label_Desp but forces its height to 32 pixels.
                label_Desp.Size = new System.Drawing.Size(label_Desp.Size.Width, 32);
                bCheckLogState();//Check if open log function
                WriteLog(strLogFileName, "obdaNo Main UI constructor");
                // Help is switched on for every user and node, before the managed check.
                this.ButtonHelp = true;                

                // Only an Unmanaged result enters this block. For any other status, none of the
                // client, control, icon, message or location setup below runs, and ISAdminUser
                // keeps its initial true, so the size check after the block then depends on the
                // stored password alone.
                if (CommonFunction.CheckCurrentNodeManaged() == Enum.LanScopeStatus.Unmanaged)
                {
                    WriteLog(strLogFileName, "LanScope doesn't manage this client");
                    // The administrator test here is CommonFunction.IsAdmin. It is separate from
                    // the IsGuest role check, which is used only to pick a dialog in the else
                    // branch.
                    if (CommonFunction.IsAdmin)
                    {
                        WriteLog(strLogFileName, "Administrator user");
                        // Runs before the password check, so every administrator on an unmanaged
                        // node reaches it whether or not a password already exists.
                        createObdanoRegKeyRoot();
                        
                        // The setup dialog opens only when no password is stored. With an existing
                        // password, bSetPWDStatus keeps its initial true.
                        if (!instFuncs.PasswordExisted())
                        {
                            WriteLog(strLogFileName, "obdano(), Password not existed");

                            //Don't show help when set password
                            Framework.PasswordCenter.Dialog.PasswordSetupDialog objSetPasswordDlg = new Framework.PasswordCenter.Dialog.PasswordSetupDialog(Framework.Library.Enum.PasswordOperation.InstallPassword, false);
                            // The caption of the setup dialog is passed to SetPwdDlgCaptionToReg
                            // before the dialog is shown, while it is still unopened.
                            SetPwdDlgCaptionToReg(objSetPasswordDlg.Text);
                            // OK is the only result counted as success. Cancel and every other
                            // DialogResult set bSetPWDStatus to false and log the same failure
                            // text. The form is not closed here; the zero-size check at the end
                            // covers a password that is still missing.
                            switch (objSetPasswordDlg.ShowDialog())
                            {
                                case System.Windows.Forms.DialogResult.OK:
                                    WriteLog(strLogFileName, "Set password success");
                                    bSetPWDStatus = true;
                                    break;
                                case System.Windows.Forms.DialogResult.Cancel:
                                    WriteLog(strLogFileName, "Set password fail");
                                    bSetPWDStatus = false;
                                    break;
                                default:
                                    WriteLog(strLogFileName, "Set password fail");
                                    bSetPWDStatus = false;
                                    break;
                            }
                            // A form shown with ShowDialog is not disposed when it closes, so it
                            // is disposed explicitly once its result has been read.
                            objSetPasswordDlg.Dispose();

                        }

                        // Apply starts disabled, before any settings have been loaded.
                        btn_Apply.Enabled = false;

                        // The client is created and logged on before the handler is attached. Any
                        // status change raised during ClientLogon therefore does not reach
                        // client_LockStatusChanged; only changes after the subscription are routed
                        // to it.
                        client = new global::obdaNo.Client.Client();
                        WriteLog(strLogFileName, "Client Log on");
                        CommonFunction.ClientLogon(client);
                        WriteLog(strLogFileName, "Client Log on success");
                        client.LockStatusChanged += new global::obdaNo.Serv.Interface.LockStatusChangedHandler(this.client_LockStatusChanged);
                        WriteLog(strLogFileName, "Add Lock status changed event");

                        // At 120 DPI the device page moves down 10 pixels and both tab dimensions
                        // grow by 1.25, the ratio of 120 to 96. The int cast truncates: a tab
                        // width of 80 becomes 100, but 75 becomes 93 (from 93.75).
                        if (CurUIType == Enum.UIType.Aspire_120DPI)
                        {
                            DevicePage.Location = new System.Drawing.Point(DevicePage.Location.X, DevicePage.Location.Y + 10);
                            obdaNoTab.WidthOfTab = (int)(obdaNoTab.WidthOfTab * 1.25);
                            obdaNoTab.HeightOfTab = (int)(obdaNoTab.HeightOfTab * 1.25);
                        }
                        // ModifyUIPostion replaces instLabel with a new object built from the
                        // offsets it picks. The four label texts and positions copied below go
                        // onto that new object, so this call must stay ahead of those assignments,
                        // or a later call would discard them.
                        ModifyUIPostion();

                        WriteLog(strLogFileName, Convert.ToString(CurUIType));
                        WriteLog(strLogFileName, "Start to Init control status");
                        // Runs after the layout offsets are fixed and the client is logged on, so
                        // the control setup can rely on both.
                        initControls();
                        WriteLog(strLogFileName, "Init control status success");

                        // Sets the tab control's place in the keyboard tab order.
                        obdaNoTab.TabIndex = 2;

                        // The four header label texts and locations are read at this point, after
                        // initControls has run, and stored in the instLabel that ModifyUIPostion
                        // just built.
                        instLabel.FirstLabelValue = label_DeviceName.Text;
                        instLabel.FirstLabelPos = label_DeviceName.Location;
                        instLabel.SecondLabelValue = label_RDOnly.Text;
                        instLabel.SecondLabelPos = label_RDOnly.Location;
                        instLabel.ThirdLabelValue = label_Locked.Text;
                        instLabel.ThirdLabelPos = label_Locked.Location;
                        instLabel.ForthLabelValue = label_Unlock.Text;
                        instLabel.ForthLabelPos = label_Unlock.Location;

                        // Repeats the title-image choice made before InitializeComponent, now with
                        // an explicit default; any UI type other than the two Aspire ones leaves
                        // AppTextImage as it is.
                        switch (CurUIType)
                        {
                            case Enum.UIType.Aspire_96DPI:
                                AppTextImage = ellaVia.Properties.Resources.AS_96_APName_obdaNo;
                                break;
                            case Enum.UIType.Aspire_120DPI:
                                AppTextImage = ellaVia.Properties.Resources.AS_120_APName_obdaNo;
                                break;
                            default:
                                break;
                        }

                        //Check what's the current device status
                        WriteLog(strLogFileName, "Start to init device icon's stauts");
                        // Runs only on the administrator path, after the client is logged on and
                        // the change handler is attached, so the icons start from the client's
                        // state.
                        SetDeviceIcon();
                        WriteLog(strLogFileName, "Start to init device icon's stauts success");

                        // Lays out the form after the icons are set and the labels are positioned.
                        SetFormLayout();

                        //Register the "WM_ADMINWORK_MANAGEMENT" message for sending back LanScope
                        WriteLog(strLogFileName, "Get LANScope register windows handle");
                        // RegisterWindowMessage returns the same message number for the same
                        // string in every process of the session, so another program that
                        // registers the same name can exchange this message with the form. It
                        // returns zero if registration fails.
                        this.LanScopeMessageId = Win32Lib.RegisterWindowMessage(Constant.REGSTR_ADMINWORK_MANAGEMENT);

                        //init tabpage icon
                        this.AuthPage.TabImage = Properties.Resources.MainIcon_Authorization_N;
                        // Only the device tab gets the H variant of its icon; the authorization
                        // and settings tabs get their N variants.
                        this.DevicePage.TabImage = Properties.Resources.MainIcon_Devices_H;
                        this.SettingPage.TabImage = Properties.Resources.MainIcon_Settings_N;

                        //2e-12, 3m migrate to IUP.UI start 20121009
                        strTempMinutes = label_Minute.Text;
                        //2e-12, 3m migrate to IUP.UI end 20121009

                        this.Location = Framework.Utility.eAPHelper.GetApStartPosition(this.Size);
                        // A new unnamed Mutex. The parameterless constructor leaves it not owned
                        // by any thread, and it is created last on the administrator path.
                        mutex = new System.Threading.Mutex();


                    }
                    else
                    {
                        // Marking the user as not an administrator is what later shrinks the form
                        // to zero size on this path.
                        ISAdminUser = false;
                        // Guests get UserPrivilege_GuestUser and every other non-administrator
                        // gets UserPrivilege. Both are shown modally, so the constructor waits
                        // here until the dialog is closed.
                        if (IsGuest)
                        {
                            UserPrivilege_GuestUser objUserPrivilegeDlg_Guest = new UserPrivilege_GuestUser();
                            objUserPrivilegeDlg_Guest.ShowDialog();
                        }
                        else
                        {
                            UserPrivilege objUserPrivilegeDlg = new UserPrivilege();
                            objUserPrivilegeDlg.ShowDialog();
                        }


                    }
                }
                // True for a non-administrator on an unmanaged node, or on any node when no
                // password is stored, for example after the setup dialog was cancelled.
                // PasswordExisted is called again here, so a password just set in the dialog
                // counts. The form then has no border and zero size, so showing it puts nothing
                // visible on screen.
                if (!ISAdminUser || !instFuncs.PasswordExisted())
                {
                    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                    this.Size = new System.Drawing.Size(0, 0);
                }


                // Reached on every path that does not throw, including managed nodes, so the first
                // tab is always selected at the end.
                obdaNoTab.SelectedIndex = 0;
            }

            catch (Exception e)
            {
                // e.ToString includes the exception type, message and stack trace. The exception
                // is swallowed here, so the caller still gets a form object.
                WriteLog(strLogFileName, "obdaNo(), " + e.ToString());
            }
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="obdaNo" /> class.
        /// </summary>
        ~obdaNo()
        {
            try
            {
                
            }
            catch (Exception)
            {
               
            }

            // Runs on the finalizer thread whenever the garbage collector collects the form, so
            // its timing is not fixed. Only when bShowHelp is set does it lock HelpProcess and ask
            // that process to close its main window. CloseMainWindow sends a close request rather
            // than ending the process, and it is skipped when the Id is zero.
            if (bShowHelp)
            {
                lock (HelpProcess)
                {
                    if (HelpProcess.Id != 0)
                    {
                        HelpProcess.CloseMainWindow();
                    }
                }
            }
        }

        /// <summary>
        /// Modifies the UI postion.
        /// </summary>
        private void ModifyUIPostion()
        {
            // Picks pixel offsets for the three separators, four texts and three radio buttons
            // from the upper-cased parent culture name and the DPI setting. A field that a branch
            // doesn't assign keeps its current value, which is the zero it started with when this
            // runs once from the constructor. For example, "fr-FR" gives parentCultureName "fr",
            // which becomes "FR" here.
            switch (parentCultureName.ToUpper())
            {
                // At 120 DPI only text2 (20), text3 (25) and text4 (25) move. At 96 DPI all in_
                // offsets are zero and the radio offsets are not touched. Any other DPI setting
                // assigns nothing.
                case "EN":

                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        radbtn_rdonly_offset = 0;
                        radbtn_lock_offset = 0;
                        radbtn_unlock_offset = 0;
                        in_sep1_offset = 0;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = 20;
                        in_text3_offset = 25;
                        in_text4_offset = 25;
                    }
                    else if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_96)
                    {
                        in_sep1_offset = 0;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = 0;
                        in_text3_offset = 0;
                        in_text4_offset = 0;
                    }
                    break;
                // Same values as EN at both DPI settings.
                case "ZH-CHS":
                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        radbtn_rdonly_offset = 0;
                        radbtn_lock_offset = 0;
                        radbtn_unlock_offset = 0;
                        in_sep1_offset = 0;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = 20;
                        in_text3_offset = 25;
                        in_text4_offset = 25;
                    }
                    else if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_96)
                    {
                        in_sep1_offset = 0;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = 0;
                        in_text3_offset = 0;
                        in_text4_offset = 0;
                    }
                    break;
                // Same values again as EN and ZH-CHS.
                case "ZH-CHT":
                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        radbtn_rdonly_offset = 0;
                        radbtn_lock_offset = 0;
                        radbtn_unlock_offset = 0;
                        in_sep1_offset = 0;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = 20;
                        in_text3_offset = 25;
                        in_text4_offset = 25;
                    }
                    else if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_96)
                    {
                        in_sep1_offset = 0;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = 0;
                        in_text3_offset = 0;
                        in_text4_offset = 0;
                    }
                    break;
                // At 120 DPI text2 moves 15 and text4 21. At 96 DPI text1 moves 20 and text2 takes
                // a negative offset of -10, shifting it the other way.
                case "JA":
                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        radbtn_rdonly_offset = 0;
                        radbtn_lock_offset = 0;
                        radbtn_unlock_offset = 0;
                        in_sep1_offset = 0;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = 15;
                        in_text3_offset = 25;
                        in_text4_offset = 21;
                    }
                    else if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_96)
                    {
                        in_sep1_offset = 0;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 20;
                        in_text2_offset = -10;
                        in_text3_offset = 0;
                        in_text4_offset = 0;
                    }
                    break;
                // The 120 DPI values equal JA's. At 96 DPI only text2 changes, to -5.
                case "SV":
                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        in_sep1_offset = 0;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = 15;
                        in_text3_offset = 25;
                        in_text4_offset = 21;
                        radbtn_rdonly_offset = 0;
                        radbtn_lock_offset = 0;
                        radbtn_unlock_offset = 0;
                    }
                    else if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_96)
                    {
                        in_sep1_offset = 0;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = -5;
                        in_text3_offset = 0;
                        in_text4_offset = 0;
                    }
                    break;
                // At 120 DPI separators two and three move 15, text1 moves back 35, and the lock
                // radio button moves 15. At 96 DPI everything is zero.
                case "NL":
                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        in_sep1_offset = 0;
                        in_sep2_offset = 15;
                        in_sep3_offset = 15;
                        in_text1_offset = -35;
                        in_text2_offset = 21;
                        in_text3_offset = 25;
                        in_text4_offset = 10;
                        radbtn_rdonly_offset = 0;
                        radbtn_lock_offset = 15;
                        radbtn_unlock_offset = 0;
                    }
                    else if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_96)
                    {
                        in_sep1_offset = 0;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = 0;
                        in_text3_offset = 0;
                        in_text4_offset = 0;
                    }
                    break;
                // At 120 DPI this matches NL except that text2 is 18 instead of 21. At 96 DPI
                // separator three moves 4 and text4 moves back 3.
                case "ES":
                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        radbtn_rdonly_offset = 0;
                        radbtn_lock_offset = 15;
                        radbtn_unlock_offset = 0;
                        in_sep1_offset = 0;
                        in_sep2_offset = 15;
                        in_sep3_offset = 15;
                        in_text1_offset = -35;
                        in_text2_offset = 18;
                        in_text3_offset = 25;
                        in_text4_offset = 10;
                    }
                    else if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_96)
                    {
                        in_sep1_offset = 0;
                        in_sep2_offset = 0;
                        in_sep3_offset = 4;
                        in_text1_offset = 0;
                        in_text2_offset = 0;
                        in_text3_offset = 0;
                        in_text4_offset = -3;
                    }
                    break;
                // The three radio offsets (7, 20, 10) are set before the DPI test, so unlike most
                // cases they apply at every DPI setting, including ones that match neither branch.
                case "FR":
                    radbtn_rdonly_offset = 7;
                    radbtn_lock_offset = 20;
                    radbtn_unlock_offset = 10;
                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        in_sep1_offset = 29;
                        in_sep2_offset = 20;
                        in_sep3_offset = 30;
                        in_text1_offset = 0;
                        in_text2_offset = 16;
                        in_text3_offset = 30;
                        in_text4_offset = 10;
                    }
                    else if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_96)
                    {
                        in_sep1_offset = 45;
                        in_sep2_offset = 22;
                        in_sep3_offset = 30;
                        in_text1_offset = 5;
                        in_text2_offset = -25;
                        in_text3_offset = 7;
                        in_text4_offset = -16;
                    }
                    break;
                // Only separator and text offsets are set here; the radio button offsets stay at
                // their current values.
                case "DE":
                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        in_sep1_offset = 0;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = 12;
                        in_text3_offset = 20;
                        in_text4_offset = 20;
                    }
                    else if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_96)
                    {
                        in_sep1_offset = 0;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = 0;
                        in_text3_offset = 0;
                        in_text4_offset = 0;
                    }

                    break;
                // The unlock radio button moves back 5 at 120 DPI; at 96 DPI every in_ offset is
                // zero.
                case "IT":

                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        radbtn_rdonly_offset = 0;
                        radbtn_lock_offset = 0;
                        radbtn_unlock_offset = -5;

                        in_sep1_offset = 0;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = 16;
                        in_text3_offset = 20;
                        in_text4_offset = 20;
                    }
                    else if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_96)
                    {
                        in_sep1_offset = 0;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = 0;
                        in_text3_offset = 0;
                        in_text4_offset = 0;
                    }
                    break;

                // Like IT at 120 DPI except text4 is 18. At 96 DPI separator three moves 8 and the
                // texts get small shifts of -5, 2 and -4.
                case "PT":
                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        radbtn_rdonly_offset = 0;
                        radbtn_lock_offset = 0;
                        radbtn_unlock_offset = -5;
                        in_sep1_offset = 0;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = 16;
                        in_text3_offset = 20;
                        in_text4_offset = 18;
                    }
                    else if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_96)
                    {
                        in_sep1_offset = 0;
                        in_sep2_offset = 0;
                        in_sep3_offset = 8;
                        in_text1_offset = 0;
                        in_text2_offset = -5;
                        in_text3_offset = 2;
                        in_text4_offset = -4;
                    }
                    break;
                // Only 120 DPI sets anything here, so at any other setting every offset keeps its
                // current value.
                case "CS":
                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        in_sep1_offset = 0;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = 20;
                        in_text3_offset = 20;
                        in_text4_offset = 20;
                    }
                    break;
                // The else branch covers every DPI setting other than 120, not only 96, with
                // separator one at 40 and text2 at -20.
                case "DA":
                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        in_sep1_offset = 0;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = 15;
                        in_text3_offset = 20;
                        in_text4_offset = 20;
                    }
                    else
                    {
                        in_sep1_offset = 40;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = -20;
                        in_text3_offset = 0;
                        in_text4_offset = 0;
                    }
                    break;
                // The non-120 branch also moves the radio buttons by 7, 20 and 0, the only radio
                // offsets in this case.
                case "FI":
                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        in_sep1_offset = 0;
                        in_sep2_offset = 0;
                        in_sep3_offset = 25;
                        in_text1_offset = 0;
                        in_text2_offset = 15;
                        in_text3_offset = 40;
                        in_text4_offset = 13;
                    }
                    else
                    {
                        in_sep1_offset = 50;
                        in_sep2_offset = 20;
                        in_sep3_offset = 40;
                        in_text1_offset = 30;
                        in_text2_offset = -20;
                        in_text3_offset = 10;
                        in_text4_offset = -20;
                        radbtn_rdonly_offset = 7;
                        radbtn_lock_offset = 20;
                        radbtn_unlock_offset = 0;
                    }
                    break;

                // This case branches on CurUIType being TravelMate_120DPI, not on instDPISetting.
                // It is the only case that sets in_label1_size (10), and both branches also set
                // in_label2_size to 20.
                case "EL":
                    if (CurUIType == Enum.UIType.TravelMate_120DPI)
                    {
                        in_sep1_offset = 55;
                        in_sep2_offset = 20;
                        in_sep3_offset = 25;
                        in_text1_offset = 30;
                        in_text2_offset = 15;
                        in_text3_offset = 30;
                        in_text4_offset = 13;
                        radbtn_lock_offset = 10;
                        in_label1_size = 10;
                        in_label2_size = 20;
                    }
                    else
                    {
                        in_sep1_offset = 40;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = -20;
                        in_text3_offset = 0;
                        in_text4_offset = 0;
                        in_label1_size = 10;
                        in_label2_size = 20;
                        radbtn_lock_offset = 0;
                    }
                    break;
                // Values are set only at 120 DPI, including a text2 of -10 and a lock radio offset
                // of 10.
                case "HU":
                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        in_sep1_offset = 55;
                        in_sep2_offset = 20;
                        in_sep3_offset = 25;
                        in_text1_offset = 0;
                        in_text2_offset = -10;
                        in_text3_offset = 30;
                        in_text4_offset = 13;
                        radbtn_lock_offset = 10;
                    }
                    break;

                // Outside 120 DPI only separator one (20) and text2 (-20) are assigned; the rest
                // keep their current values.
                case "NO":
                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        in_sep1_offset = 55;
                        in_sep2_offset = 20;
                        in_sep3_offset = 25;
                        in_text1_offset = 0;
                        in_text2_offset = 10;
                        in_text3_offset = 30;
                        in_text4_offset = 15;
                        radbtn_lock_offset = 20;
                    }
                    else
                    {
                        in_sep1_offset = 20;
                        in_text2_offset = -20;
                    }
                    break;

                // Both branches push separator one forward (50 or 30) and pull text2 back strongly
                // (-30 or -50).
                case "PL":
                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        in_sep1_offset = 50;
                        in_sep2_offset = 15;
                        in_sep3_offset = 10;
                        in_text1_offset = 0;
                        in_text2_offset = -30;
                        in_text3_offset = 25;
                        in_text4_offset = 10;
                        radbtn_lock_offset = 0;
                    }
                    else
                    {
                        in_sep1_offset = 30;
                        in_sep2_offset = 10;
                        in_sep3_offset = 10;
                        in_text1_offset = 30;
                        in_text2_offset = -50;
                        in_text3_offset = 0;
                        in_text4_offset = -5;
                    }
                    break;

                // Both branches move the lock radio button 20. Outside 120 DPI, in_label2_size is
                // also set, to 10.
                case "RU":
                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        in_sep1_offset = 65;
                        in_sep2_offset = 45;
                        in_sep3_offset = 23;
                        in_text1_offset = 5;
                        in_text2_offset = 17;
                        in_text3_offset = 20;
                        in_text4_offset = 10;
                        radbtn_lock_offset = 20;                        
                        radbtn_rdonly_offset = 7;
                    }
                    else
                    {
                        in_sep1_offset = 70;
                        in_sep2_offset = 48;
                        in_sep3_offset = 30;
                        in_text1_offset = 30;
                        in_text2_offset = -15;
                        in_text3_offset = -8;
                        in_text4_offset = -16;
                        in_label2_size = 10;
                        radbtn_lock_offset = 20;
                    }
                    break;

                // Same as CS: values only at 120 DPI, with the three later texts moved 20.
                case "TR":
                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        in_sep1_offset = 0;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = 20;
                        in_text3_offset = 20;
                        in_text4_offset = 20;
                    }
                    break;
                // Both branches move separator one 20. At 120 DPI texts three and four move 20;
                // otherwise text2 moves back 30.
                case "BG":
                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        in_sep1_offset = 20;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = 0;
                        in_text3_offset = 20;
                        in_text4_offset = 20;
                    }
                    else
                    {
                        in_sep1_offset = 20;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = -30;
                        in_text3_offset = 0;
                        in_text4_offset = 0;
                    }
                    break;
                // At 120 DPI this matches BG. Otherwise only separator one (10) and text2 (-10)
                // are assigned.
                case "HR":
                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        in_sep1_offset = 20;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = 0;
                        in_text3_offset = 20;
                        in_text4_offset = 20;
                    }
                    else
                    {
                        in_sep1_offset = 10;
                        in_text2_offset = -10;
                    }
                    break;
                // Identical to HR at both settings.
                case "ET":
                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        in_sep1_offset = 20;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = 0;
                        in_text3_offset = 20;
                        in_text4_offset = 20;
                    }
                    else
                    {
                        in_sep1_offset = 10;
                        in_text2_offset = -10;
                    }
                    break;

                // SK, RO, LT and LV fall through to one shared branch, which assigns values only
                // at 120 DPI.
                case "SK":
                case "RO":
                case "LT":

                case "LV":

                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        in_sep1_offset = 20;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = 0;
                        in_text3_offset = 20;
                        in_text4_offset = 20;
                    }
                    break;
                // Identical to HR and ET at both settings.
                case "SL":
                    if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_120)
                    {
                        in_sep1_offset = 20;
                        in_sep2_offset = 0;
                        in_sep3_offset = 0;
                        in_text1_offset = 0;
                        in_text2_offset = 0;
                        in_text3_offset = 20;
                        in_text4_offset = 20;
                    }
                    else
                    {
                        in_sep1_offset = 10;
                        in_text2_offset = -10;
                    }
                    break;
                // Any other name, including the empty name of the invariant culture, zeroes the
                // separator and text offsets. The radio offsets and label sizes are left as they
                // are.
                default:
                    in_sep1_offset = 0;
                    in_sep2_offset = 0;
                    in_sep3_offset = 0;
                    in_text1_offset = 0;
                    in_text2_offset = 0;
                    in_text3_offset = 0;
                    in_text4_offset = 0;
                    break;
            }

            // Builds a new instLabel from the UI type, seven offsets and four label sizes.
            // in_label3_size and in_label4_size are never assigned in this method, so they arrive
            // with their current value, zero when it runs from the constructor. Whatever instLabel
            // held before is dropped, so label values must be set on it afterwards.
            instLabel = new obdaNoLabel_ASPIRE(CurUIType, in_sep1_offset, in_sep2_offset, in_sep3_offset, in_text1_offset, in_text2_offset, in_text3_offset, in_text4_offset, in_label1_size, in_label2_size, in_label3_size, in_label4_size);
            // Runs only once the offsets are final, so it sees the radio button offsets chosen in
            // the switch above.
            SetRadBtnPostion();
        }
    }
}
