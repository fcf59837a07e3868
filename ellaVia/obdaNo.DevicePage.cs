/*
 * Manages the device-lock page of the obdaNo form: it reads each device's lock state from the
 * client, shows it through radio buttons and icons, and tracks the user's pending choices until
 * they are applied. Every device has two status fields. The plain field (RHDLockStatus and so on)
 * holds the current state reported by the client. The tmp field holds the choice made in the UI.
 * initControls fills both from the client, the radio handlers change only the tmp fields,
 * client_LockStatusChanged changes only the current fields, and applyButtonControl compares the
 * two sets to decide whether Apply is enabled and which all-device radio is checked. The file also
 * places the radio buttons, sets the tab images and opens or raises the help window.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using Microsoft.Win32;
using Registry = Microsoft.Win32.Registry;
using Framework.UIComponent;
using Framework.Utility;
using Framework.Library;
using obdaNo.Client;
using obdaNo.Serv.Interface;
using System.Management;

using Framework.PasswordCenter;

namespace ellaVia
{
    public partial class obdaNo : FormEx
    {
        /// <summary>
        /// Moves the radio buttons left by three offsets: one for the read-only column, one for the
        /// lock column and one for the unlock column. A zero offset leaves that column where it is.
        /// Each call subtracts the offset again, so calling this twice moves the buttons twice as
        /// far. For example, with radbtn_lock_offset 12, a lock button at X=200 moves to X=188, and
        /// a negative offset moves buttons right.
        /// </summary>
        private void SetRadBtnPostion()
        {
            // Only the four storage devices (RHD, ODD, FPY, NHD) have a read-only button, so this
            // group has four moves while the lock and unlock groups each have ten, counting the
            // all-device button.
            if (radbtn_rdonly_offset != 0)
            {
                radBtn_RHD_RdOnly.Location = new Point((radBtn_RHD_RdOnly.Location.X - radbtn_rdonly_offset), radBtn_RHD_RdOnly.Location.Y);
                radBtn_ODD_RdOnly.Location = new Point((radBtn_ODD_RdOnly.Location.X - radbtn_rdonly_offset), radBtn_ODD_RdOnly.Location.Y);
                radBtn_FPY_RdOnly.Location = new Point((radBtn_FPY_RdOnly.Location.X - radbtn_rdonly_offset), radBtn_FPY_RdOnly.Location.Y);
                radBtn_NHD_RdOnly.Location = new Point((radBtn_NHD_RdOnly.Location.X - radbtn_rdonly_offset), radBtn_NHD_RdOnly.Location.Y);
            }

            if (radbtn_lock_offset != 0)
            {
                radBtn_AllDevice_Lock.Location = new Point((radBtn_AllDevice_Lock.Location.X - radbtn_lock_offset), radBtn_AllDevice_Lock.Location.Y);
                radBtn_RHD_Lock.Location = new Point((radBtn_RHD_Lock.Location.X - radbtn_lock_offset), radBtn_RHD_Lock.Location.Y);
                radBtn_ODD_Lock.Location = new Point((radBtn_ODD_Lock.Location.X - radbtn_lock_offset), radBtn_ODD_Lock.Location.Y);
                radBtn_FPY_Lock.Location = new Point((radBtn_FPY_Lock.Location.X - radbtn_lock_offset), radBtn_FPY_Lock.Location.Y);
                radBtn_NHD_Lock.Location = new Point((radBtn_NHD_Lock.Location.X - radbtn_lock_offset), radBtn_NHD_Lock.Location.Y);
                radBtn_Printer_Lock.Location = new Point((radBtn_Printer_Lock.Location.X - radbtn_lock_offset), radBtn_Printer_Lock.Location.Y);
                radBtn_BT_Lock.Location = new Point((radBtn_BT_Lock.Location.X - radbtn_lock_offset), radBtn_BT_Lock.Location.Y);
                radBtn_IR_Lock.Location = new Point((radBtn_IR_Lock.Location.X - radbtn_lock_offset), radBtn_IR_Lock.Location.Y);
                radBtn_SerPort_Lock.Location = new Point((radBtn_SerPort_Lock.Location.X - radbtn_lock_offset), radBtn_SerPort_Lock.Location.Y);
                radBtn_ParPort_Lock.Location = new Point((radBtn_ParPort_Lock.Location.X - radbtn_lock_offset), radBtn_ParPort_Lock.Location.Y);
            }

            if (radbtn_unlock_offset != 0)
            {
                radBtn_AllDevice_Unlock.Location = new Point((radBtn_AllDevice_Unlock.Location.X - radbtn_unlock_offset), radBtn_AllDevice_Unlock.Location.Y);
                radBtn_RHD_Unlock.Location = new Point((radBtn_RHD_Unlock.Location.X - radbtn_unlock_offset), radBtn_RHD_Unlock.Location.Y);
                radBtn_ODD_Unlock.Location = new Point((radBtn_ODD_Unlock.Location.X - radbtn_unlock_offset), radBtn_ODD_Unlock.Location.Y);
                radBtn_FPY_Unlock.Location = new Point((radBtn_FPY_Unlock.Location.X - radbtn_unlock_offset), radBtn_FPY_Unlock.Location.Y);
                radBtn_NHD_Unlock.Location = new Point((radBtn_NHD_Unlock.Location.X - radbtn_unlock_offset), radBtn_NHD_Unlock.Location.Y);
                radBtn_Printer_Unlock.Location = new Point((radBtn_Printer_Unlock.Location.X - radbtn_unlock_offset), radBtn_Printer_Unlock.Location.Y);
                radBtn_BT_Unlock.Location = new Point((radBtn_BT_Unlock.Location.X - radbtn_unlock_offset), radBtn_BT_Unlock.Location.Y);
                radBtn_IR_Unlock.Location = new Point((radBtn_IR_Unlock.Location.X - radbtn_unlock_offset), radBtn_IR_Unlock.Location.Y);
                radBtn_SerPort_Unlock.Location = new Point((radBtn_SerPort_Unlock.Location.X - radbtn_unlock_offset), radBtn_SerPort_Unlock.Location.Y);
                radBtn_ParPort_Unlock.Location = new Point((radBtn_ParPort_Unlock.Location.X - radbtn_unlock_offset), radBtn_ParPort_Unlock.Location.Y);
            }
        }

        /// <summary>
        /// Opens the help file the first time it is called. If the help window is already up, it
        /// restores that window and brings it to the front. Every exception is swallowed by the
        /// empty catch at the end, so a failure anywhere here, including a missing registry key or
        /// value, leaves the form running with no help shown.
        /// </summary>
        protected override void OnBtnHelp()
        {
            try
            {
                // bShowHelp is true only between a successful start of the help process and its
                // Exited event, which calls ExitHelpFile to reset it.
                if (bShowHelp == false)
                {
                    HelpProcess = new Process();
                    WriteLog(strLogFileName, "Start to open obdaNo help file");
                    string strBaseFolder = null;
                    string helpTitle = "Alririo obdaNo Management Help";
                    int helpHandle = 0;

                    ProcessStartInfo info = new ProcessStartInfo();
                    // The base folder comes from the registry under HKLM, opened read-only. Every
                    // help path below is built under that folder's eLock\Help File subfolder.
                    RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Alririo\\Empowering Technology 3.0\\" + "Framework", false);
                    strBaseFolder = key.GetValue("BaseFolder").ToString();
                    key.Close();
                    string helpFile;
                    // The invariant culture's parent is the invariant culture, whose name is
                    // empty, so the length test picks the current UI culture itself in that case.
                    // In every other case it picks the parent culture. The file name is the
                    // culture's decimal LCID followed by .chm.
                    if (Thread.CurrentThread.CurrentUICulture.Parent.ToString().Length > 0)
                    {
                        helpFile = strBaseFolder + @"\eLock\Help File\" + System.Threading.Thread.CurrentThread.CurrentUICulture.Parent.LCID.ToString().ToUpper() + ".chm";
                    }
                    else
                    {
                        helpFile = strBaseFolder + @"\eLock\Help File\" + System.Threading.Thread.CurrentThread.CurrentUICulture.LCID.ToString().ToUpper() + ".chm";
                    }

                    WriteLog(strLogFileName, "Help file path = "+ helpFile);

                    // If a window with the help title already exists, for example one opened
                    // before bShowHelp was set, it is restored and focused, and the method returns
                    // without starting a second process. In that case bShowHelp stays false.
                    if (helpTitle != null)
                    {
                        if ((helpHandle = NativeAPI.FindWindow(null, helpTitle)) != 0)
                        {
                            NativeAPI.ShowWindow((IntPtr)helpHandle, SW_RESTORE);
                            NativeAPI.SetForegroundWindow((IntPtr)helpHandle);
                            return;
                        }
                    }

                    // The LCID-named file is used when it exists. Otherwise the fixed 9.chm in the
                    // same folder is used; both branches of the inner test build that same path.
                    if (System.IO.File.Exists(helpFile))
                    {
                        WriteLog(strLogFileName, "Help file doesn't existed");
                        HelpProcess.StartInfo.FileName = helpFile;
                    }
                    else
                    {
                        if (null != strBaseFolder)
                        {
                            HelpProcess.StartInfo.FileName = strBaseFolder + @"\eLock\Help File\" + "9.chm";
                        }
                        else
                        {
                            HelpProcess.StartInfo.FileName = strBaseFolder + @"\eLock\Help File\" + "9.chm";
                        }
                    }

                    // The first Process object only holds the chosen file name. It is copied into
                    // the ProcessStartInfo, and the object returned by Process.Start replaces
                    // HelpProcess.
                    info.FileName = HelpProcess.StartInfo.FileName;
                    info.WorkingDirectory = strBaseFolder + @"\eLock\";

                    // Starting through ProcessStartInfo lets the working directory be the obdaNo
                    // folder under the base folder.
                    HelpProcess = Process.Start(info);
                    // Exited is raised only when EnableRaisingEvents is true. Without it
                    // ExitHelpFile would never run, bShowHelp would stay true, and later clicks
                    // would only try to raise the windows.
                    HelpProcess.EnableRaisingEvents = true;
                    HelpProcess.Exited += new EventHandler(ExitHelpFile);

                    bShowHelp = true;

                    // Polls for the help window twice a second. The loop breaks once k reaches 6,
                    // so it waits at most six sleeps of 500 ms, about 3 seconds, before it calls
                    // ShowWindow and SetForegroundWindow with the last handle FindWindow returned.
                    if (helpTitle != null)
                    {
                        int k = 0;
                        while ((helpHandle = NativeAPI.FindWindow(null, helpTitle)) == 0)
                        {
                            Thread.Sleep(500);
                            k++;
                            if (k > 5)
                                break;
                        }
                        NativeAPI.ShowWindow((IntPtr)helpHandle, SW_RESTORE);
                        NativeAPI.SetForegroundWindow((IntPtr)helpHandle);
                    }
                }
                else
                {
                    // When help is already marked as shown, two windows are raised in turn: the
                    // one with the product help title and one titled "HTML Help". Each is restored
                    // and focused using whatever handle FindWindow returns.
                    int Maintitle = 0;
                    int IEHelpTitle = 0;
                    Maintitle = NativeAPI.FindWindow(null, "Alririo obdaNo Management Help");
                    NativeAPI.ShowWindow((IntPtr)Maintitle, SW_RESTORE);
                    NativeAPI.SetForegroundWindow((IntPtr)Maintitle);

                    IEHelpTitle = NativeAPI.FindWindow(null, "HTML Help");
                    NativeAPI.ShowWindow((IntPtr)IEHelpTitle, SW_RESTORE);
                    NativeAPI.SetForegroundWindow((IntPtr)IEHelpTitle);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs when the help process exits. It clears the stored process and the shown flag so
        /// that the next OnBtnHelp call starts a new help process.
        /// </summary>
        private void ExitHelpFile(object sender, EventArgs e)
        {
            HelpProcess = null;
            bShowHelp = false;
        }

        /// <summary>
        /// Loads the lock state of all nine devices from the client into both the current and the
        /// pending fields, so the two sets start equal. It then draws each device icon and checks
        /// an all-device radio when the state is uniform. applyButtonControl is not called here, so
        /// the Apply button and bSettingChange are not updated by this method.
        /// </summary>
        private void initControls()
        {
            int lockCount = 0;
            bool bLockGovernor = false;
            SetUISize(CurUIType);
            RHDLockStatus = tmpRHDLockStatus = this.client.GetDevLockStatus(DeviceType.RHD);
            ODDLockStatus = tmpODDLockStatus = this.client.GetDevLockStatus(DeviceType.ODD);
            FPYLockStatus = tmpFPYLockStatus = this.client.GetDevLockStatus(DeviceType.FPY);
            NHDLockStatus = tmpNHDLockStatus = this.client.GetDevLockStatus(DeviceType.NHD);
            PrinterLockStatus = tmpPrinterLockStatus = this.client.GetDevLockStatus(DeviceType.Printer);
            BTLockStatus = tmpBTLockStatus = this.client.GetDevLockStatus(DeviceType.BT);
            IRLockStatus = tmpIRLockStatus = this.client.GetDevLockStatus(DeviceType.IR);
            SerPortLockStatus = tmpSerPortLockStatus = this.client.GetDevLockStatus(DeviceType.SerPort);
            ParPortLockStatus = tmpParPortLockStatus = this.client.GetDevLockStatus(DeviceType.ParPort);
            // bLockGovernor records whether any storage device is read-only. A read-only device is
            // not counted as locked, so lockCount can be 0 while that device is not unlocked
            // either. In that case the flag stops the all-device Unlock radio from being checked.
            if (RHDLockStatus == LockStatus.RdOnly || ODDLockStatus == LockStatus.RdOnly ||
                FPYLockStatus == LockStatus.RdOnly || NHDLockStatus == LockStatus.RdOnly) 
            {
                bLockGovernor = true;
            }
            SetRHDDriveIcon(CurUIType);
            SetODDDriveIcon(CurUIType);
            SetFPYDriveIcon(CurUIType);
            SetNHDDriveIcon(CurUIType);
            SetPrinterDriveIcon(CurUIType);
            SetIRDriveIcon(CurUIType);
            SetBTDriveIcon(CurUIType);
            SetSerPortDriveIcon(CurUIType);
            SetParPortDriveIcon(CurUIType);
            lockCount = LockDeviceCount();
            // Example: with all nine devices Unlock, lockCount is 0 and the flag is false, so All
            // Unlock is checked. With eight locked and one unlocked, lockCount is 8 and neither
            // all-device radio is checked.
            if (lockCount == 0)
            {
                if (!bLockGovernor)
                {
                    radBtn_AllDevice_Unlock.Checked = true;
                }
            }
            if (lockCount == 9)
            {
                radBtn_AllDevice_Lock.Checked = true;
            }
        }

        /// <summary>
        /// Disables each control in the form's own Controls collection. Only direct children are
        /// visited, but in Windows Forms a disabled container also shows its children as disabled.
        /// </summary>
        public void DisableButton()
        {
            foreach (Control control in Controls)
            {
                control.Enabled = false;
            }
        }

        /// <summary>
        /// Counts how many of the nine current (not pending) statuses are Lock, giving a value from
        /// 0 to 9, and logs the count. RdOnly and Unlock are not counted. initControls and
        /// SetDeviceIcon treat a result of 9 as "all locked".
        /// </summary>
        public int LockDeviceCount()
        {
            int count = 0;
            if (RHDLockStatus == LockStatus.Lock)
                count++;
            if (ODDLockStatus == LockStatus.Lock)
                count++;
            if (FPYLockStatus == LockStatus.Lock)
                count++;
            if (NHDLockStatus == LockStatus.Lock)
                count++;
            if (PrinterLockStatus == LockStatus.Lock)
                count++;
            if (BTLockStatus == LockStatus.Lock)
                count++;
            if (IRLockStatus == LockStatus.Lock)
                count++;
            if (SerPortLockStatus == LockStatus.Lock)
                count++;
            if (ParPortLockStatus == LockStatus.Lock)
                count++;

            WriteLog(strLogFileName, "Current Lock count = " + count.ToString());
            return count;
        }

        // set device lock status
        private void client_LockStatusChanged(DeviceType type, LockStatus status)
        {
            switch (type)
            {
                case DeviceType.RHD:
                    RHDLockStatus = status;
                    SetRHDDriveIcon(CurUIType);
                    break;
                case DeviceType.ODD:
                    ODDLockStatus = status;
                    SetODDDriveIcon(CurUIType);
                    break;
                case DeviceType.FPY:
                    FPYLockStatus = status;
                    SetFPYDriveIcon(CurUIType);
                    break;
                case DeviceType.NHD:
                    NHDLockStatus = status;
                    SetNHDDriveIcon(CurUIType);
                    break;
                case DeviceType.Printer:
                    PrinterLockStatus = status;
                    SetPrinterDriveIcon(CurUIType);
                    break;
                case DeviceType.BT:
                    BTLockStatus = status;
                    SetBTDriveIcon(CurUIType);
                    break;
                case DeviceType.IR:
                    IRLockStatus = status;
                    SetIRDriveIcon(CurUIType);
                    break;
                case DeviceType.SerPort:
                    SerPortLockStatus = status;
                    SetSerPortDriveIcon(CurUIType);
                    break;
                case DeviceType.ParPort:
                    ParPortLockStatus = status;
                    SetParPortDriveIcon(CurUIType);
                    break;
            }
            // When the reported state now matches the user's pending choice, the comparison in
            // applyButtonControl turns Apply off again. When it differs, Apply turns on.
            applyButtonControl();
        }

        /// <summary>
        /// Keeps the Apply button, the all-device radios and bSettingChange consistent with the
        /// difference between the pending and current statuses. It is called after every pending
        /// change and after every status change from the client.
        /// </summary>
        private void applyButtonControl()
        {
            WriteLog(strLogFileName, "Check apply change button status");
            // Apply is enabled when at least one of the nine pending statuses differs from its
            // current status. For example, tmpBTLockStatus Lock against BTLockStatus Unlock
            // enables it, and it is disabled only when all nine pairs match.
            if (tmpRHDLockStatus != RHDLockStatus
                || tmpODDLockStatus != ODDLockStatus
                || tmpNHDLockStatus != NHDLockStatus
                || tmpFPYLockStatus != FPYLockStatus
                || tmpBTLockStatus != BTLockStatus
                || tmpIRLockStatus != IRLockStatus
                || tmpPrinterLockStatus != PrinterLockStatus
                || tmpSerPortLockStatus != SerPortLockStatus
                || tmpParPortLockStatus != ParPortLockStatus)
            {
                WriteLog(strLogFileName, "Enable Apply button");
                btn_Apply.Enabled = true;
            }
            else
            {
                WriteLog(strLogFileName, "Disable Apply button");
                btn_Apply.Enabled = false;
            }

            // Both all-device radios are cleared first. At most one of them is set again below, so
            // a mix of statuses, or any read-only storage device, leaves both unchecked.
            radBtn_AllDevice_Lock.Checked = false;
            radBtn_AllDevice_Unlock.Checked = false;

            // This uses the pending statuses, unlike LockDeviceCount, so the all-device radios
            // follow what the user has chosen and not what the client last reported.
            if (tmpRHDLockStatus == LockStatus.Lock
                && tmpODDLockStatus == LockStatus.Lock
                && tmpNHDLockStatus == LockStatus.Lock
                && tmpFPYLockStatus == LockStatus.Lock
                && tmpPrinterLockStatus == LockStatus.Lock
                && tmpBTLockStatus == LockStatus.Lock
                && tmpIRLockStatus == LockStatus.Lock
                && tmpSerPortLockStatus == LockStatus.Lock
                && tmpParPortLockStatus == LockStatus.Lock)
            {
                WriteLog(strLogFileName, "Enable radBtn_AllDevice_Lock");
                radBtn_AllDevice_Lock.Checked = true;
            }
            if (tmpRHDLockStatus == LockStatus.Unlock
                && tmpODDLockStatus == LockStatus.Unlock
                && tmpFPYLockStatus == LockStatus.Unlock
                && tmpNHDLockStatus == LockStatus.Unlock
                && tmpPrinterLockStatus == LockStatus.Unlock
                && tmpBTLockStatus == LockStatus.Unlock
                && tmpIRLockStatus == LockStatus.Unlock
                && tmpSerPortLockStatus == LockStatus.Unlock
                && tmpParPortLockStatus == LockStatus.Unlock
                )
            {
                WriteLog(strLogFileName, "Enable radBtn_AllDevice_Unlock");
                radBtn_AllDevice_Unlock.Checked = true;
            }
            // bSettingChange always matches the final enabled state of Apply. Other code can read
            // this flag to learn whether there are unapplied changes.
            if (btn_Apply.Enabled)
                bSettingChange = true;
            else
                bSettingChange = false;
        }

        /// <summary>
        /// Picks the UI type from the DPI setting. DPI_96 gives Aspire_96DPI and every other
        /// setting gives Aspire_120DPI, so this method never returns a TravelMate type.
        /// </summary>
        Enum.UIType SetUIType()
        {
            Enum.UIType tmpUIType;

            if (instDPISetting == Framework.Library.Enum.DPISetting.DPI_96)
            {
                tmpUIType = Enum.UIType.Aspire_96DPI;
            }
            else
            {
                tmpUIType = Enum.UIType.Aspire_120DPI;
            }
            return tmpUIType;
        }

        /// <summary>
        /// Sets the tab images and names for the current UI type and places instLabel on the device
        /// page.
        /// </summary>
        private void SetFormLayout()
        {

            switch (CurUIType)
            {
                case Enum.UIType.TravelMate_96DPI:
                    DevicePage.TabImage = Properties.Resources.MainIcon_Devices;
                    SettingPage.TabImage = Properties.Resources.MainIcon_Settings_N;
                    AuthPage.TabImage = Properties.Resources.MainIcon_Authorization_N;
                    break;
                case Enum.UIType.TravelMate_120DPI:
                    DevicePage.TabImage = Properties.Resources.TravelMate__120dpi_MainIcon_Devices_N;
                    SettingPage.TabImage = Properties.Resources.TravelMate__120dpi_MainIcon_Settings_N;
                    AuthPage.TabImage = Properties.Resources.TravelMate__120dpi_MainIcon_Authorization_N;
                    break;
                // Aspire_96DPI assigns no tab images, so the tabs keep whatever images they
                // already had.
                case Enum.UIType.Aspire_96DPI:
                    break;
                case Enum.UIType.Aspire_120DPI:
                    DevicePage.TabImage = Properties.Resources.Aspire_120dpi_MainIcon_Devices_N;
                    SettingPage.TabImage = Properties.Resources.Aspire_120dpi_MainIcon_Settings_N;
                    AuthPage.TabImage = Properties.Resources.Aspire_120dpi_MainIcon_Authorization_N;
                    break;
                default:
                    DevicePage.TabImage = Properties.Resources.MainIcon_Devices;
                    SettingPage.TabImage = Properties.Resources.MainIcon_Settings_N;
                    AuthPage.TabImage = Properties.Resources.MainIcon_Authorization_N;
                    break;
            }

            // Tab names are copied from the text of the hidden label controls, so the tabs show
            // whatever text those labels carry.
            AuthPage.TabName = label_Authorization.Text;
            DevicePage.TabName = label_Devices.Text;
            SettingPage.TabName = label_Settings.Text;

            // Add control in device page
            DevicePage.Controls.Add(instLabel);
            // At 96 DPI the label sits at Y=14. Every other UI type uses Y=24, and X is 18 in both
            // cases.
            if (CurUIType == Enum.UIType.Aspire_96DPI || CurUIType == Enum.UIType.TravelMate_96DPI)
            {
                instLabel.Location = new Point(18, 14);
            }
            else
            {
                instLabel.Location = new Point(18, 24);
            }
        }

        /// <summary>
        /// Maps the sender to a pending RHD status by identity alone, without reading Checked. The
        /// Unlock button gives Unlock, the Lock button gives Lock, and any other RadioButton
        /// sender, such as the read-only button, gives RdOnly. A sender that is not a
        /// Framework.UIComponent.RadioButton changes nothing and does not re-evaluate Apply.
        /// </summary>
        private void radioButton_RHD_CheckedChanged(object sender, EventArgs e)
        {
            Framework.UIComponent.RadioButton radiobutton = sender as Framework.UIComponent.RadioButton;
            if (radiobutton != null)
            {
                if (radiobutton.Equals(radBtn_RHD_Unlock))
                {
                    tmpRHDLockStatus = LockStatus.Unlock;
                }
                else if(radiobutton.Equals(radBtn_RHD_Lock))
                {
                    tmpRHDLockStatus = LockStatus.Lock;
                }
                else
                {
                    tmpRHDLockStatus = LockStatus.RdOnly;
                }
                applyButtonControl();
            }
        }

        /// <summary>
        /// Same three-state mapping as the RHD handler, for the optical drive's pending status. Any
        /// RadioButton that is neither its Unlock nor its Lock button gives RdOnly.
        /// </summary>
        private void radioButton_ODD_CheckedChanged(object sender, EventArgs e)
        {
            Framework.UIComponent.RadioButton radiobutton = sender as Framework.UIComponent.RadioButton;
            if (radiobutton != null)
            {
                if (radiobutton.Equals(radBtn_ODD_Unlock))
                {
                    tmpODDLockStatus = LockStatus.Unlock;
                }
                else if (radiobutton.Equals(radBtn_ODD_Lock))
                {
                    tmpODDLockStatus = LockStatus.Lock;
                }
                else
                {
                    tmpODDLockStatus = LockStatus.RdOnly;
                }
                applyButtonControl();
            }
        }

        /// <summary>
        /// Same three-state mapping as the RHD handler, for the FPY pending status.
        /// </summary>
        private void radioButton_FPY_CheckedChanged(object sender, EventArgs e)
        {
            Framework.UIComponent.RadioButton radiobutton = sender as Framework.UIComponent.RadioButton;
            if (radiobutton != null)
            {
                if (radiobutton.Equals(radBtn_FPY_Unlock))
                {
                    tmpFPYLockStatus = LockStatus.Unlock;
                }
                else if (radiobutton.Equals(radBtn_FPY_Lock))
                {
                    tmpFPYLockStatus = LockStatus.Lock;
                }
                else
                {
                    tmpFPYLockStatus = LockStatus.RdOnly;
                }
                applyButtonControl();
            }
        }

        /// <summary>
        /// Same three-state mapping as the RHD handler, for the NHD pending status. NHD is the last
        /// of the four devices that can be read-only.
        /// </summary>
        private void radioButton_NHD_CheckedChanged(object sender, EventArgs e)
        {
            Framework.UIComponent.RadioButton radiobutton = sender as Framework.UIComponent.RadioButton;
            if (radiobutton != null)
            {
                if (radiobutton.Equals(radBtn_NHD_Unlock))
                {
                    tmpNHDLockStatus = LockStatus.Unlock;
                }
                else if (radiobutton.Equals(radBtn_NHD_Lock))
                {
                    tmpNHDLockStatus = LockStatus.Lock;
                }
                else
                {
                    tmpNHDLockStatus = LockStatus.RdOnly;
                }
                applyButtonControl();
            }
        }

        /// <summary>
        /// Printer has no read-only state, so this handler is two-state. Its Unlock button gives
        /// Unlock and any other RadioButton sender gives Lock.
        /// </summary>
        private void radioButton_Printer_CheckedChanged(object sender, EventArgs e)
        {
            Framework.UIComponent.RadioButton radiobutton = sender as Framework.UIComponent.RadioButton;
            if (radiobutton != null)
            {
                if (radiobutton.Equals(radBtn_Printer_Unlock))
                {
                    tmpPrinterLockStatus = LockStatus.Unlock;
                }
                else
                {
                    tmpPrinterLockStatus = LockStatus.Lock;
                }
                applyButtonControl();
            }
        }
        /// <summary>
        /// Two-state mapping for BT: the Unlock button gives Unlock and anything else gives Lock.
        /// </summary>
        private void radioButton_BT_CheckedChanged(object sender, EventArgs e)
        {
            Framework.UIComponent.RadioButton radiobutton = sender as Framework.UIComponent.RadioButton;
            if (radiobutton != null)
            {
                if (radiobutton.Equals(radBtn_BT_Unlock))
                {
                    tmpBTLockStatus = LockStatus.Unlock;
                }
                else
                {
                    tmpBTLockStatus = LockStatus.Lock;
                }
                applyButtonControl();
            }
        }
        /// <summary>
        /// Two-state mapping for IR: the Unlock button gives Unlock and anything else gives Lock.
        /// </summary>
        private void radioButton_IR_CheckedChanged(object sender, EventArgs e)
        {
            Framework.UIComponent.RadioButton radiobutton = sender as Framework.UIComponent.RadioButton;
            if (radiobutton != null)
            {
                if (radiobutton.Equals(radBtn_IR_Unlock))
                {
                    tmpIRLockStatus = LockStatus.Unlock;
                }
                else
                {
                    tmpIRLockStatus = LockStatus.Lock;
                }
                applyButtonControl();
            }
        }
        /// <summary>
        /// Two-state mapping for the serial port: the Unlock button gives Unlock and anything else
        /// gives Lock.
        /// </summary>
        private void radioButton_SerPort_CheckedChanged(object sender, EventArgs e)
        {
            Framework.UIComponent.RadioButton radiobutton = sender as Framework.UIComponent.RadioButton;
            if (radiobutton != null)
            {
                if (radiobutton.Equals(radBtn_SerPort_Unlock))
                {
                    tmpSerPortLockStatus = LockStatus.Unlock;
                }
                else
                {
                    tmpSerPortLockStatus = LockStatus.Lock;
                }
                applyButtonControl();
            }
        }
        /// <summary>
        /// Two-state mapping for the parallel port: the Unlock button gives Unlock and anything
        /// else gives Lock.
        /// </summary>
        private void radioButton_ParPort_CheckedChanged(object sender, EventArgs e)
        {
            Framework.UIComponent.RadioButton radiobutton = sender as Framework.UIComponent.RadioButton;
            if (radiobutton != null)
            {
                if (radiobutton.Equals(radBtn_ParPort_Unlock))
                {
                    tmpParPortLockStatus = LockStatus.Unlock;
                }
                else
                {
                    tmpParPortLockStatus = LockStatus.Lock;
                }
                applyButtonControl();
            }
        }

        /// <summary>
        /// Checks every device's Lock button. The pending statuses change only through the
        /// per-device CheckedChanged handlers, which map each checked button to a status and call
        /// applyButtonControl. After the last device, the all-Lock test there checks this radio
        /// again.
        /// </summary>
        private void radBtn_AllDevice_Lock_Click(object sender, EventArgs e)
        {
            radBtn_FPY_Lock.Checked = true;
            radBtn_ODD_Lock.Checked = true;
            radBtn_RHD_Lock.Checked = true;
            radBtn_NHD_Lock.Checked = true;
            radBtn_Printer_Lock.Checked = true;
            radBtn_BT_Lock.Checked = true;
            radBtn_IR_Lock.Checked = true;
            radBtn_SerPort_Lock.Checked = true;
            radBtn_ParPort_Lock.Checked = true;
        }

        /// <summary>
        /// Checks every device's Unlock button, including those of the storage devices. A read-only
        /// choice on those devices is replaced by Unlock in the pending status through their
        /// handlers.
        /// </summary>
        private void radBtn_AllDevice_Unlock_Click(object sender, EventArgs e)
        {
            radBtn_FPY_Unlock.Checked = true;
            radBtn_ODD_Unlock.Checked = true;
            radBtn_RHD_Unlock.Checked = true;
            radBtn_NHD_Unlock.Checked = true;
            radBtn_Printer_Unlock.Checked = true;
            radBtn_BT_Unlock.Checked = true;
            radBtn_IR_Unlock.Checked = true;
            radBtn_SerPort_Unlock.Checked = true;
            radBtn_ParPort_Unlock.Checked = true;
        }

        /// <summary>
        /// Redraws the all-devices picture and every per-device icon from the current statuses. The
        /// lock-all image is shown only when all nine devices are Lock. One read-only or unlocked
        /// device is enough for the unlock-all image.
        /// </summary>
        private void SetDeviceIcon()
        {
            int lockCount = LockDeviceCount();
            switch (CurUIType)
            {
                // TravelMate and Aspire use the same AS images, chosen only by DPI. The default
                // case uses the 96 DPI pair.
                case Enum.UIType.TravelMate_96DPI:
                    if (lockCount == 9)
                    {
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.AS_96_LockAll;
                    }
                    else
                    {
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.AS_96_UnlockAll;
                    }
                    break;
                case Enum.UIType.TravelMate_120DPI:
                    if (lockCount == 9)
                    {
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.AS_120_LockAll;
                    }
                    else
                    {
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.AS_120_UnlockAll;
                    }
                    break;
                case Enum.UIType.Aspire_96DPI:
                    if (lockCount == 9)
                    {
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.AS_96_LockAll;
                    }
                    else
                    {
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.AS_96_UnlockAll;
                    }
                    break;
                case Enum.UIType.Aspire_120DPI:
                    if (lockCount == 9)
                    {
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.AS_120_LockAll;
                    }
                    else
                    {
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.AS_120_UnlockAll;
                    }
                    break;
                default:
                    if (lockCount == 9)
                    {
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.AS_96_LockAll;
                    }
                    else
                    {
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.AS_96_UnlockAll;
                    }
                    break;
            }

            // Each per-device icon setter is given CurUIType, so the icons follow the same UI type
            // as the all-devices picture.
            SetRHDDriveIcon(CurUIType);
            SetODDDriveIcon(CurUIType);
            SetFPYDriveIcon(CurUIType);
            SetNHDDriveIcon(CurUIType);
            SetPrinterDriveIcon(CurUIType);
            SetBTDriveIcon(CurUIType);
            SetIRDriveIcon(CurUIType);
            SetSerPortDriveIcon(CurUIType);
            SetParPortDriveIcon(CurUIType);
            SetPrinterDriveIcon(CurUIType);
        }
    }
}
