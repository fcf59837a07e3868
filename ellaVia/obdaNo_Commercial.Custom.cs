/*
 * Shows and changes the lock state of a set of device classes, checks the password before any
 * change, and keeps the settings and authorization tabs current. Each Set…DriveIcon method maps
 * one device's current lock status to an icon for the active UI type and checks the matching radio
 * button. The tmp…LockStatus fields hold pending selections and the plain …LockStatus fields hold
 * the current state; ApplyAction sends only the devices where the two differ. WndProc and the
 * Apply button both go through the same password dialog and change-password mutex check before
 * anything reaches the client. The tab-change handler sets AuthPageVisiable, which decides whether
 * device arrival and removal messages refresh the drive list.
 */
using System;
using System.Windows.Forms;
using ellaVia.Properties;
using System.Threading;
using Framework.Library;
using Framework.Utility;
using System.ServiceProcess;
using Framework.PasswordCenter;
using Framework.PasswordCenter.Dialog;
using System.IO;
using System.Management;
using obdaNo.Client;
using obdaNo.Serv.Interface;
using System.Runtime.InteropServices;
using System.Drawing;
using Microsoft.Win32;

namespace ellaVia
{
    public partial class obdaNo_Commercial : Framework.UIComponent.ComForm
    {
        /// <summary>
        /// Three-state mapping: the UI type picks one of four resource sets, and FPYLockStatus
        /// picks unlocked, locked or read-only within it. A UI type not listed in the switch leaves
        /// the current image in place, but the radio buttons below are still updated.
        /// </summary>
        private void SetFPYDriveIcon(Enum.UIType uiType)
        {
            switch (uiType)
            {
                case Enum.UIType.TravelMate_96DPI:

                    // Any status other than UNLOCK or LOCK falls through to the read-only image.
                    // For example, COMM_ERROR shows the same icon as RDONLY.
                    if (FPYLockStatus == LockStatus.UNLOCK)
                        picBox_FPY.Image = Resources.TM_96_FPY_U_NEW;
                    else if (FPYLockStatus == LockStatus.LOCK)
                        picBox_FPY.Image = Resources.TM_96_FPY_L_NEW;
                    else
                        picBox_FPY.Image = Resources.TM_96_FPY_R_NEW;

                    break;
                case Enum.UIType.TravelMate_120DPI:

                    if (FPYLockStatus == LockStatus.UNLOCK)
                        picBox_FPY.Image = Resources.TM_120_FPY_U_NEW;
                    else if (FPYLockStatus == LockStatus.LOCK)
                        picBox_FPY.Image = Resources.TM_120_FPY_L_NEW;
                    else
                        picBox_FPY.Image = Resources.TM_120_FPY_R_NEW;

                    break;
                case Enum.UIType.Aspire_96DPI:

                    if (FPYLockStatus == LockStatus.UNLOCK)
                        picBox_FPY.Image = Resources.TM_96_FP_U;
                    else if (FPYLockStatus == LockStatus.LOCK)
                        picBox_FPY.Image = Resources.TM_96_FP_L;
                    else
                        picBox_FPY.Image = Resources.TM_96_FP_R;

                    break;
                case Enum.UIType.Aspire_120DPI:

                    if (FPYLockStatus == LockStatus.UNLOCK)
                        picBox_FPY.Image = Resources.TM_120_FP_U;
                    else if (FPYLockStatus == LockStatus.LOCK)
                        picBox_FPY.Image = Resources.TM_120_FP_L;
                    else
                        picBox_FPY.Image = Resources.TM_120_FP_R;

                    break;
            }


            // This runs outside the switch, so the radio selection always follows FPYLockStatus
            // even when no image was chosen. Setting Checked on one button of the group clears the
            // others.
            if (FPYLockStatus == LockStatus.UNLOCK)
                radBtn_FPY_Unlock.Checked = true;
            else if (FPYLockStatus == LockStatus.LOCK)
                radBtn_FPY_Lock.Checked = true;
            else
                radBtn_FPY_RdOnly.Checked = true;
        }
        /// <summary>
        /// Same three-state pattern as the FPY method, driven by NHDLockStatus and applied to
        /// picBox_NHD and the NHD radio buttons.
        /// </summary>
        private void SetNHDDriveIcon(Enum.UIType uiType)
        {
            switch (uiType)
            {
                case Enum.UIType.TravelMate_96DPI:

                    if (NHDLockStatus == LockStatus.UNLOCK)
                        picBox_NHD.Image = Resources.TM_96_NHD_U_NEW;
                    else if (NHDLockStatus == LockStatus.LOCK)
                        picBox_NHD.Image = Resources.TM_96_NHD_L_NEW;
                    else
                        picBox_NHD.Image = Resources.TM_96_NHD_R_NEW;

                    break;
                case Enum.UIType.TravelMate_120DPI:

                    if (NHDLockStatus == LockStatus.UNLOCK)
                        picBox_NHD.Image = Resources.TM_120_NHD_U_NEW;
                    else if (NHDLockStatus == LockStatus.LOCK)
                        picBox_NHD.Image = Resources.TM_120_NHD_L_NEW;
                    else
                        picBox_NHD.Image = Resources.TM_120_NHD_R_NEW;

                    break;
                case Enum.UIType.Aspire_96DPI:

                    // The last two UI types draw from a separately named resource set, so adding a
                    // new icon means supplying it in both sets.
                    if (NHDLockStatus == LockStatus.UNLOCK)
                        picBox_NHD.Image = Resources.AS_96_HD_U;
                    else if (NHDLockStatus == LockStatus.LOCK)
                        picBox_NHD.Image = Resources.AS_96_HD_L;
                    else
                        picBox_NHD.Image = Resources.AS_96_HD_R;

                    break;
                case Enum.UIType.Aspire_120DPI:

                    if (NHDLockStatus == LockStatus.UNLOCK)
                        picBox_NHD.Image = Resources.AS_120_HD_U;
                    else if (NHDLockStatus == LockStatus.LOCK)
                        picBox_NHD.Image = Resources.AS_120_HD_L;
                    else
                        picBox_NHD.Image = Resources.AS_120_HD_R;

                    break;
            }


            if (NHDLockStatus == LockStatus.UNLOCK)
                radBtn_NHD_Unlock.Checked = true;
            else if (NHDLockStatus == LockStatus.LOCK)
                radBtn_NHD_Lock.Checked = true;
            else
                radBtn_NHD_RdOnly.Checked = true;
        }
        /// <summary>
        /// Two-state mapping: only UNLOCK shows the unlocked icon. Every other status, such as
        /// RDONLY or COMM_ERROR, shows the locked icon and checks the Lock radio button.
        /// </summary>
        private void SetPrinterDriveIcon(Enum.UIType uiType)
        {
            switch (uiType)
            {
                case Enum.UIType.TravelMate_96DPI:

                    if (PrinterLockStatus == LockStatus.UNLOCK)
                        picBox_Printer.Image = Resources.TM_96_PRINTER_U_NEW;
                    else
                        picBox_Printer.Image = Resources.TM_96_PRINTER_L_NEW;

                    break;
                case Enum.UIType.TravelMate_120DPI:

                    if (PrinterLockStatus == LockStatus.UNLOCK)
                        picBox_Printer.Image = Resources.TM_120_PRINTER_U_NEW;
                    else
                        picBox_Printer.Image = Resources.TM_120_PRINTER_L_NEW;

                    break;
                case Enum.UIType.Aspire_96DPI:

                    if (PrinterLockStatus == LockStatus.UNLOCK)
                        picBox_Printer.Image = Resources.AS_96_PR_U;
                    else
                        picBox_Printer.Image = Resources.AS_96_PR_L;

                    break;
                case Enum.UIType.Aspire_120DPI:

                    if (PrinterLockStatus == LockStatus.UNLOCK)
                        picBox_Printer.Image = Resources.AS_120_PR_U;
                    else
                        picBox_Printer.Image = Resources.AS_120_PR_L;

                    break;
            }

            // The radio button follows the same two-way split as the image, independent of the UI
            // type.
            if (PrinterLockStatus == LockStatus.UNLOCK)
                radBtn_Printer_Unlock.Checked = true;
            else
                radBtn_Printer_Lock.Checked = true;
        }
        /// <summary>
        /// Two-state mapping, the same as the printer method, using BTLockStatus for picBox_BT and
        /// the BT radio buttons.
        /// </summary>
        private void SetBTDriveIcon(Enum.UIType uiType)
        {
            switch (uiType)
            {
                case Enum.UIType.TravelMate_96DPI:
                    
                    if (BTLockStatus == LockStatus.UNLOCK)
                        picBox_BT.Image = Resources.TM_96_BT_U_NEW;
                    else
                        picBox_BT.Image = Resources.TM_96_BT_L_NEW;
                    
                    break;
                case Enum.UIType.TravelMate_120DPI:

                    if (BTLockStatus == LockStatus.UNLOCK)
                        picBox_BT.Image = Resources.TM_120_BT_U_NEW;
                    else
                        picBox_BT.Image = Resources.TM_120_BT_L_NEW;

                    break;
                case Enum.UIType.Aspire_96DPI:

                    if (BTLockStatus == LockStatus.UNLOCK)
                        picBox_BT.Image = Resources.AS_96_BT_U;
                    else
                        picBox_BT.Image = Resources.AS_96_BT_L;

                    break;
                case Enum.UIType.Aspire_120DPI:

                    if (BTLockStatus == LockStatus.UNLOCK)
                        picBox_BT.Image = Resources.AS_120_BT_U;
                    else
                        picBox_BT.Image = Resources.AS_120_BT_L;

                    break;
            }

            if (BTLockStatus == LockStatus.UNLOCK)
                radBtn_BT_Unlock.Checked = true;
            else
                radBtn_BT_Lock.Checked = true;
        }
        /// <summary>
        /// Two-state mapping using IRLockStatus: anything but UNLOCK is shown as locked.
        /// </summary>
        private void SetIRDriveIcon(Enum.UIType uiType)
        {
            switch (uiType)
            {
                case Enum.UIType.TravelMate_96DPI:

                    if (IRLockStatus == LockStatus.UNLOCK)
                        picBox_IR.Image = Resources.TM_96_IR_U_NEW;
                    else
                        picBox_IR.Image = Resources.TM_96_IR_L_NEW;

                    break;
                case Enum.UIType.TravelMate_120DPI:

                    if (IRLockStatus == LockStatus.UNLOCK)
                        picBox_IR.Image = Resources.TM_120_IR_U_NEW;
                    else
                        picBox_IR.Image = Resources.TM_120_IR_L_NEW;

                    break;
                case Enum.UIType.Aspire_96DPI:

                    if (IRLockStatus == LockStatus.UNLOCK)
                        picBox_IR.Image = Resources.AS_96_IR_U;
                    else
                        picBox_IR.Image = Resources.AS_96_IR_L;

                    break;
                case Enum.UIType.Aspire_120DPI:

                    if (IRLockStatus == LockStatus.UNLOCK)
                        picBox_IR.Image = Resources.AS_120_IR_U;
                    else
                        picBox_IR.Image = Resources.AS_120_IR_L;

                    break;
            }

            if (IRLockStatus == LockStatus.UNLOCK)
                radBtn_IR_Unlock.Checked = true;
            else
                radBtn_IR_Lock.Checked = true;
        }
        /// <summary>
        /// Two-state mapping using SerPortLockStatus for the serial port icon and radio buttons.
        /// </summary>
        private void SetSerPortDriveIcon(Enum.UIType uiType)
        {
            switch (uiType)
            {
                case Enum.UIType.TravelMate_96DPI:

                    if (SerPortLockStatus == LockStatus.UNLOCK)
                        picBox_SerPort.Image = Resources.TM_96_SERPORT_U_NEW;
                    else
                        picBox_SerPort.Image = Resources.TM_96_SERPORT_L_NEW;

                    break;
                case Enum.UIType.TravelMate_120DPI:

                    if (SerPortLockStatus == LockStatus.UNLOCK)
                        picBox_SerPort.Image = Resources.TM_120_SERPORT_U_NEW;
                    else
                        picBox_SerPort.Image = Resources.TM_120_SERPORT_L_NEW;

                    break;
                case Enum.UIType.Aspire_96DPI:

                    if (SerPortLockStatus == LockStatus.UNLOCK)
                        picBox_SerPort.Image = Resources.AS_96_SP_U;
                    else
                        picBox_SerPort.Image = Resources.AS_96_SP_L;

                    break;
                case Enum.UIType.Aspire_120DPI:

                    if (SerPortLockStatus == LockStatus.UNLOCK)
                        picBox_SerPort.Image = Resources.AS_120_SP_U;
                    else
                        picBox_SerPort.Image = Resources.AS_120_SP_L;

                    break;
            }

            if (SerPortLockStatus == LockStatus.UNLOCK)
                radBtn_SerPort_Unlock.Checked = true;
            else
                radBtn_SerPort_Lock.Checked = true;
        }
        /// <summary>
        /// Two-state mapping using ParPortLockStatus for the parallel port icon and radio buttons.
        /// </summary>
        private void SetParPortDriveIcon(Enum.UIType uiType)
        {
            switch (uiType)
            {
                case Enum.UIType.TravelMate_96DPI:

                    if (ParPortLockStatus == LockStatus.UNLOCK)
                        picBox_ParPort.Image = Resources.TM_96_PARPORT_U_NEW;
                    else
                        picBox_ParPort.Image = Resources.TM_96_PARPORT_L_NEW;

                    break;
                case Enum.UIType.TravelMate_120DPI:

                    if (ParPortLockStatus == LockStatus.UNLOCK)
                        picBox_ParPort.Image = Resources.TM_120_PARPORT_U_NEW;
                    else
                        picBox_ParPort.Image = Resources.TM_120_PARPORT_L_NEW;

                    break;
                case Enum.UIType.Aspire_96DPI:

                    if (ParPortLockStatus == LockStatus.UNLOCK)
                        picBox_ParPort.Image = Resources.AS_96_PP_U;
                    else
                        picBox_ParPort.Image = Resources.AS_96_PP_L;

                    break;
                case Enum.UIType.Aspire_120DPI:

                    if (ParPortLockStatus == LockStatus.UNLOCK)
                        picBox_ParPort.Image = Resources.AS_120_PP_U;
                    else
                        picBox_ParPort.Image = Resources.AS_120_PP_L;

                    break;
            }

            if (ParPortLockStatus == LockStatus.UNLOCK)
                radBtn_ParPort_Unlock.Checked = true;
            else
                radBtn_ParPort_Lock.Checked = true;
        }
        /// <summary>
        /// Hovering and entering both show the highlighted tab image. The normal image comes back
        /// only when obdaNoTab_TabPageChangedEvent selects another tab.
        /// </summary>
        private void DevicePage_MouseHover(object sender, EventArgs e)
        {
            DevicePage.TabImage = Resources.MainIcon_Devices_H;
        }
        private void DevicePage_Enter(object sender, EventArgs e)
        {
            DevicePage.TabImage = Resources.MainIcon_Devices_H;
        }
        private void DevicePage_Leave(object sender, EventArgs e)
        {
        }
        private void DevicePage_MouseLeave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Only the switch to disabled changes the image. Re-enabling leaves whatever image was
        /// last set.
        /// </summary>
        private void DevicePage_EnabledChanged(object sender, EventArgs e)
        {
            if (!this.DevicePage.Enabled)
                DevicePage.TabImage = Resources.MainIcon_Devices_D;
        }

        /// <summary>
        /// Intercepts three messages and handles them without passing them to base.WndProc: device
        /// change, the custom check-password message, and close. Every other message goes to the
        /// base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == NativeAPI.Win32.WM_DEVICECHANGE)
            {
                // WM_DEVICECHANGE
                WriteLog(strLogFileName, "Get WindowsMessages.WM_DEVICECHANGE");

                // Only arrival and removal-complete events do any work. Other WM_DEVICECHANGE
                // events are logged and dropped here.
                if (m.WParam.ToInt32() == Constant.DBT_DEVICEARRIVAL
                    || m.WParam.ToInt32() == Constant.DBT_DEVICEREMOVECOMPLETE)
                {
                    WriteLog(strLogFileName, "Get m.WParam.ToInt32() == Win32.DBT_DEVICEARRIVAL || m.WParam.ToInt32() == Win32.DBT_DEVICEREMOVECOMPLETE");

                    // LParam is first read as the common header to learn the device type. Only
                    // when it reports a volume is the same pointer read again as the larger volume
                    // structure.
                    NativeAPI.DevNotification.DEV_BROADCAST_HDR dev = (NativeAPI.DevNotification.DEV_BROADCAST_HDR)Marshal.PtrToStructure(m.LParam, typeof(NativeAPI.DevNotification.DEV_BROADCAST_HDR));

                    if (dev.dbch_devicetype == NativeAPI.DevNotification.DeviceType.DBT_DEVTYP_VOLUME)
                    {
                        WriteLog(strLogFileName, "Get dev.dbch_devicetype == Win32.DeviceType.DBT_DEVTYP_VOLUME");

                        NativeAPI.DevNotification.DEV_BROADCAST_VOLUME vol = (NativeAPI.DevNotification.DEV_BROADCAST_VOLUME)Marshal.PtrToStructure(m.LParam, typeof(NativeAPI.DevNotification.DEV_BROADCAST_VOLUME));
                        NativeAPI.DevNotification.DriveType driveType = NativeAPI.DevNotification.DriveType.Error;

                        // The drive list is re-enumerated only while the authorization tab is
                        // showing. AuthPageVisiable is set by obdaNoTab_TabPageChangedEvent.
                        if (AuthPageVisiable == true)
                        {
                            WriteLog(strLogFileName, "Get dev.dbch_devicetype == EnumAllDrives_Win32");

                            EnumAllDrives_Win32();
                        }
                    }
                }
            }
            else if (m.Msg == Constant.ShowCheckPWDMSG)
            {
                // bCheckPWDAction sets this flag while its modal dialog is open. The dialog's
                // message loop still dispatches to this WndProc, so a second message arriving then
                // is ignored rather than opening another password dialog.
                if (bEnterCheckPWDDlg == true)
                    return;
          
                // If a change-password operation is already running, the whole request is dropped
                // without prompting. The mutex reference filled in here is released at the end of
                // this branch in either case.
                var bChangePWDRunning = PasswordFunctions.isChangePasswordRunning(ref passwdMutex);
                if (bChangePWDRunning == false)
                {
                    WriteLog(strLogFileName, "Get m.Msg == Constant.ShowCheckPWDMSG");

                    // The two WParam checks are separate ifs, and each prompts for the password on
                    // its own. A failed password or a disconnected client ends the request
                    // silently.
                    if (m.WParam.ToInt32() == Constant.LockAll)
                    {
                        WriteLog(strLogFileName, "Get m.WParam.ToInt32() == Constant.LockAll");

                        if (bCheckPWDAction() == true)
                        {
                            if (client.IsConnected)
                            {
                                WriteLog(strLogFileName, "client.LockAll()");

                                client.LockAll();
                            }
                        }
                    }
                    if (m.WParam.ToInt32() == Constant.UnlockAll)
                    {
                        WriteLog(strLogFileName, "Get m.WParam.ToInt32() == Constant.UnlockAll");

                        if (bCheckPWDAction() == true)
                        {
                            if (client.IsConnected)
                            {
                                WriteLog(strLogFileName, "client.UnlockAll();");

                                client.UnlockAll();

                            }
                        }
                    }                    
                }
                // The mutex is closed when present, and the field is then set to null
                // unconditionally, so each message starts the check afresh.
                if (passwdMutex != null) passwdMutex.Close(); passwdMutex = null;
            }
            else if (m.Msg == NativeAPI.Win32.WM_CLOSE)
            {
                // Closing runs the form's own shutdown, records "-1" as the handle value and
                // disposes the form. The message is not forwarded to the base handler.
                obdaNoCloseForm();

                RecordHandleValue("-1");
                base.Dispose();
            }
            else
                base.WndProc(ref m);
        }

        /// <summary>
        /// Each time the settings tab becomes visible, this lays out the separators and labels and
        /// then reloads the values from the registry, so values typed but not saved are
        /// overwritten.
        /// </summary>
        private void SettingPage_VisibleChanged(object sender, EventArgs e)
        {
            if (SettingPage.Visible)
            {
                label_Minute.Text = strTempMinutes + " (1 ~ 100)   ";
                // Both separators start 4 px right of their description labels.
                picBox_SepLine_1.Location = new Point(label_Desp_ShortcutKey.Size.Width + 4, picBox_SepLine_1.Location.Y);
                picBox_SepLine_2.Location = new Point(label_AutoLock_Desp1.Size.Width + 4, picBox_SepLine_2.Location.Y);

                pictureBox1.Location = new Point(label1.Location.X + label1.Size.Width + 4, pictureBox1.Location.Y);

                // Separator 2 and pictureBox1 are stretched to end at separator 1's right edge.
                // For example, separator 1 at X=200 with width 300 ends at 500, so separator 2 at
                // X=150 gets width 350 and a height of 1.
                picBox_SepLine_2.Size = new Size(picBox_SepLine_1.Location.X + picBox_SepLine_1.Size.Width - picBox_SepLine_2.Location.X, 1);
                pictureBox1.Size = new Size(picBox_SepLine_1.Location.X + picBox_SepLine_1.Size.Width - pictureBox1.Location.X, 1);

                // The minutes label sits 9 px right of the AutoLockTime control and on the same
                // row as label_Wait.
                label_Minute.Location = new Point(AutoLockTime.Location.X + AutoLockTime.Size.Width + 9, label_Wait.Location.Y);

                string obdaNoRegKey = "Software\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo";

                // The key is opened read-only under HKLM, and nothing on this page writes back to
                // it.
                RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(obdaNoRegKey, false);

                // A missing obdaNo key leaves every control on this page as it was; nothing is
                // reset to defaults.
                if (rk != null)
                {
                    // A missing HotKeyValue clears the text box but leaves strHotkeyOrig
                    // unchanged. A present value is copied into both.
                    if (rk.GetValue("HotKeyValue") == null)
                        txtBox_ShortCut.Text = "";
                    else
                    {
                        // Set Hot key			
                        txtBox_ShortCut.Text = rk.GetValue("HotKeyValue").ToString();
                        strHotkeyOrig = txtBox_ShortCut.Text;
                    }

                    // Auto Lock Minute
                    if (rk.GetValue("AutoLockTime") != null)
                    {
                        // A missing AutoLockTime defaults to "1".
                        strAutoLockMins = rk.GetValue("AutoLockTime").ToString();
                    }
                    else
                    {
                        strAutoLockMins = "1";
                    }

                    // Values below 1 are raised to 1, and strAutoLockMins itself holds the clamped
                    // text. For example, a stored "0" or "-5" both become "1".
                    if (Convert.ToInt32(strAutoLockMins) < 1)
                        strAutoLockMins = "1";

                    // The minute control is disabled first and re-enabled only when auto-lock
                    // turns out to be on.
                    AutoLockTime.Value = Convert.ToInt32(strAutoLockMins);

                    // Disable Minute control
                    AutoLockTime.Enabled = false;

                    // Auto Lock State
                    if (rk.GetValue("AutoLockState") != null)
                    {
                        // The comparison ignores case, so "True" and "TRUE" enable auto-lock. Any
                        // other text, such as "1", leaves the check box cleared and the minutes
                        // control disabled.
                        if (rk.GetValue("AutoLockState").ToString().ToLower().Equals("true"))
                        {
                            chkBox_AutoLock.Checked = true;
                            AutoLockTime.Enabled = true;
                        }
                        else
                        {
                            chkBox_AutoLock.Checked = false;
                        }
                    }
                    else
                    {
                        chkBox_AutoLock.Checked = false;
                    }
                    
                    rk.Close();
                }
            }
        }

        /// <summary>
        /// Uses the FDD status query as a connection probe: a COMM_ERROR result means the service
        /// link is lost, and a new client is logged on in place of the old one.
        /// </summary>
        private void ReConnectServer()
        {
            try
            {
                if (client.GetDevLockStatus(DeviceType.DT_FDD) == LockStatus.COMM_ERROR)
                {
                    // The handler is detached from the old client before the reference is dropped,
                    // so that client can no longer raise events into this form.
                    client.LockStatusChanged -= client_LockStatusChanged;
                    client = null;

                    client = new Client();
                    CommonFunction.ClientLogon(client);                                        

                    // The handler is attached only after logon so events come from the
                    // authenticated client. Any exception during the reconnect is logged, and it
                    // can leave client null.
                    client.LockStatusChanged += new LockStatusChangedHandler(client_LockStatusChanged);
                }
            }
            catch (Exception exp)
            {
                WriteLog(strLogFileName, "ReConnectServer(), " + exp.ToString());
            }
        }

        /// <summary>
        /// Apply flow: when the client is connected and no change-password operation is running,
        /// any read-only network drive notice is shown, the password is checked, and the pending
        /// statuses are sent only if the password was accepted.
        /// </summary>
        private void btn_Apply_Click(object sender, EventArgs e)
        {
            bool bIsTruePWD = false;

            if (client.IsConnected == true)
            {
                WriteLog(strLogFileName, "client connected");

                var bChangePWDRunning = PasswordFunctions.isChangePasswordRunning(ref passwdMutex);
                if (bChangePWDRunning == false)
                {                    
                    WriteLog(strLogFileName, "CheckPassword()");                    

                    // The notice appears only when the NHD selection is changing to RDONLY. It is
                    // shown before the password prompt, so it appears even if the password is then
                    // refused.
                    if (tmpNHDLockStatus != NHDLockStatus)
                    {
                        if (tmpNHDLockStatus == LockStatus.RDONLY)
                        {
                            NetDeviceMessage_Dlg instMsgBox = new NetDeviceMessage_Dlg();
                            // Show message
                            instMsgBox.ShowDialog();
                            instMsgBox.Dispose();
                        }
                    }

                    //
                    // Check Password
                    //
                    CheckPassword dlgCheckPW = new CheckPassword();
                    // The icon is loaded from the obdaNo folder under Helper.BaseFolder on every
                    // click.
                    dlgCheckPW.Icon = new Icon(Helper.BaseFolder + "//obdaNo//obdaNo.ico");
                    // Dialog results other than OK or Cancel leave bIsTruePWD false, so nothing is
                    // applied.
                    switch (dlgCheckPW.ShowDialog(this))
                    {
                        case DialogResult.OK:
                            {
                                WriteLog(strLogFileName, "CheckPassword success");

                                bIsTruePWD = true;
                                this.Refresh();
                            }
                            break;
                        case DialogResult.Cancel:
                            {
                                WriteLog(strLogFileName, "CheckPassword fail");

                                bIsTruePWD = false;
                            }
                            break;
                    }
                    dlgCheckPW.Dispose();
                    dlgCheckPW.Icon.Dispose();
                }
                // This runs whether or not the dialog was shown. When a change-password operation
                // was running, bIsTruePWD stays false and nothing is applied.
                if (passwdMutex != null) passwdMutex.Close(); passwdMutex = null;

                if (bIsTruePWD == true)
                {
                    WriteLog(strLogFileName, "ApplyAction()");

                    ApplyAction();
                }
            }
        }

        /// <summary>
        /// Shows the password dialog and returns true only for an OK result. bEnterCheckPWDDlg is
        /// true for the whole time the dialog is open, which is what lets WndProc ignore re-entrant
        /// check-password messages.
        /// </summary>
        private bool bCheckPWDAction()
        {
            bool bRet = false;

            // Show CheckPassword Dialog            
            WriteLog(strLogFileName, "bCheckPWDAction()");                                

            //
            // Check Password
            //
            CheckPassword dlgCheckPW = new CheckPassword();
            dlgCheckPW.Icon = new Icon(Helper.BaseFolder + "//obdaNo//obdaNo.ico");
            bEnterCheckPWDDlg = true;
            // Any result other than OK or Cancel also leaves bRet false.
            switch (dlgCheckPW.ShowDialog(this))
            {
                case DialogResult.OK:
                    {
                        WriteLog(strLogFileName, "CheckPassword success");
                        bRet = true;
                        this.Refresh();
                    }
                    break;
                case DialogResult.Cancel:
                    {
                        WriteLog(strLogFileName, "CheckPassword fail");
                        bRet = false;
                    }
                    break;
            }
            dlgCheckPW.Dispose();
            dlgCheckPW.Icon.Dispose();
            bEnterCheckPWDDlg = false;

            return bRet;
        }

        /// <summary>
        /// Sends one SetDevLockStatus call for each device whose pending tmp status differs from
        /// its current status. For example, if only tmpBTLockStatus differs, only DT_BT is sent.
        /// This method does not copy the pending values into the current fields.
        /// </summary>
        public void ApplyAction()
        {
            if (client != null && client.IsConnected == true)
            {
                // FDD
                if (tmpRHDLockStatus != RHDLockStatus)
                {
                    client.SetDevLockStatus(DeviceType.DT_FDD, tmpRHDLockStatus);
                }
                // CDD
                if (tmpODDLockStatus != ODDLockStatus)
                {
                    client.SetDevLockStatus(DeviceType.DT_CDROM, tmpODDLockStatus);
                }
                // FPY
                if (tmpFPYLockStatus != FPYLockStatus)
                {
                    client.SetDevLockStatus(DeviceType.DT_FPY, tmpFPYLockStatus);
                }
                // NHD
                if (tmpNHDLockStatus != NHDLockStatus)
                {
                    client.SetDevLockStatus(DeviceType.DT_NHD, tmpNHDLockStatus);
                }
                // Printer
                if (tmpPrinterLockStatus != PrinterLockStatus)
                {
                    client.SetDevLockStatus(DeviceType.DT_PRINTER, tmpPrinterLockStatus);
                }
                // BT
                if (tmpBTLockStatus != BTLockStatus)
                {
                    client.SetDevLockStatus(DeviceType.DT_BT, tmpBTLockStatus);
                }
                // IR
                if (tmpIRLockStatus != IRLockStatus)
                {
                    client.SetDevLockStatus(DeviceType.DT_IR, tmpIRLockStatus);
                }
                // SERIAL
                if (tmpSerPortLockStatus != SerPortLockStatus)
                {
                    client.SetDevLockStatus(DeviceType.DT_SERIAL, tmpSerPortLockStatus);
                }
                // PARALLEL
                if (tmpParPortLockStatus != ParPortLockStatus)
                {
                    client.SetDevLockStatus(DeviceType.DT_PARALLEL, tmpParPortLockStatus);
                }
            }
            // The Apply button is disabled even when the client is null or disconnected and
            // nothing was sent.
            btn_Apply.Enabled = false;
        }

        /// <summary>
        /// Switches the highlighted tab image to the selected tab, initializes the authorization
        /// and settings tabs on their first visit, and records whether the authorization tab is
        /// showing.
        /// </summary>
        void obdaNoTab_TabPageChangedEvent(object sender, int index)
        {
            if (index == Convert.ToInt32(Enum.obdaNoPageTabIndex.AuthorizationPage))
            {   // Auth
                // The fixed drive list is fetched on every visit, before the one-time
                // InitAuthPage.
                GetFixedDriveList();

                AuthPage.TabImage = Resources.MainIcon_Authorization_H;
                DevicePage.TabImage = Resources.MainIcon_Devices_N;
                SettingPage.TabImage = Resources.MainIcon_Settings_N;

                // The flag limits InitAuthPage to one run per form instance.
                if (!bAuthPageInitialized)
                {
                    InitAuthPage();
                    bAuthPageInitialized = true;
                }

                // Fill drive status
                EnumAllDrives_Win32();

                // If the FDD class is locked, both buttons are disabled. Nothing here re-enables
                // them when it is not locked.
                if (client.GetDevLockStatus(DeviceType.DT_FDD) == LockStatus.LOCK)
                {                    
                    btn_Auth.Enabled = false;
                    btn_Disable.Enabled = false;
                }
                
                // This flag enables the drive refresh in WndProc, and both other branches clear
                // it.
                AuthPageVisiable = true;
            }
            else if (index == Convert.ToInt32(Enum.obdaNoPageTabIndex.SettingPage))
            {   // Setting
                AuthPage.TabImage = Resources.MainIcon_Authorization_N;
                DevicePage.TabImage = Resources.MainIcon_Devices_N;
                SettingPage.TabImage = Resources.MainIcon_Settings_H;

                // InitSettingPage runs once; the values are still reloaded by
                // SettingPage_VisibleChanged on every showing.
                if (!bSettingPageInitialized)
                {
                    InitSettingPage();
                    bSettingPageInitialized = true;
                }

                AuthPageVisiable = false;
            }
            else
            {
                AuthPage.TabImage = Resources.MainIcon_Authorization_N;
                DevicePage.TabImage = Resources.MainIcon_Devices_H;
                SettingPage.TabImage = Resources.MainIcon_Settings_N;

                AuthPageVisiable = false;
            }
        }
        /// <summary>
        /// Loads the excluded-drive list, creates the helper object and right-aligns the two
        /// buttons under the device list. For example, a list at X=20 with width 400 ends at 420,
        /// so an 80 px Disable button goes to X=340 and an 80 px Auth button to X=340-10-80=250.
        /// </summary>
        private void InitAuthPage()
        {
            strAryExcluDrive = CommonFunction.GetExcludeDriveList();

            instAuthFuncs = new AuthPageFunctions();

            btn_Disable.Location = new Point(listView_Devices.Location.X + listView_Devices.Size.Width - btn_Disable.Size.Width,
                                            btn_Disable.Location.Y);

            btn_Auth.Location = new Point(btn_Disable.Location.X - 10 - btn_Auth.Size.Width,
                                btn_Disable.Location.Y);
        }
        private void obdaNoVolumeChange(VolumeChangeType type, char[] driveLetters)
        {
        }
    }
}
