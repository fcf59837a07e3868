using System;
using System.Data;
using System.Drawing;
using System.Security.Policy;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using System.Management;

using System.Xml.XPath;
using Microsoft.Win32;
using Registry = Microsoft.Win32.Registry;

using obdaNo.Client;
using obdaNo.Serv.Interface;

using Framework.UIComponent;
using Framework.Utility;

using Framework.PasswordCenter;
using Framework.Library;

using System.Runtime.InteropServices;

using static Framework.Utility.NativeAPI;

using ellaVia;


namespace ellaVia
{
    public partial class obdaNo : Framework.UIComponent.FormEx
    {
        /// <summary>
        /// Each Set*DriveIcon method chooses the picture for the UI type and the stored status,
        /// then checks the matching radio button. A UI type not listed in the switch leaves the
        /// image unchanged, but the radio button is still set.
        /// </summary>
        private void SetFPYDriveIcon(ellaVia.Enum.UIType uiType)
        {
            switch (uiType)
            {
                // Floppy has three states. Any status other than Unlock or Lock is shown as
                // read-only, Service_Disconnect included.
                case ellaVia.Enum.UIType.TravelMate_96DPI:

                    if (FPYLockStatus == LockStatus.Unlock)
                    {
                        picBox_FPY.Image = ellaVia.Properties.Resources.TM_96_FP_U;
                    }
                    else if (FPYLockStatus == LockStatus.Lock)
                    {
                        picBox_FPY.Image = ellaVia.Properties.Resources.TM_96_FP_L;
                    }
                    else
                    {

                        picBox_FPY.Image = ellaVia.Properties.Resources.TM_96_FP_R;
                    }
                    break;
                case ellaVia.Enum.UIType.TravelMate_120DPI:

                    if (FPYLockStatus == LockStatus.Unlock)
                    {
                        picBox_FPY.Image = ellaVia.Properties.Resources.TM_120_FP_U;
                    }
                    else if (FPYLockStatus == LockStatus.Lock)
                    {
                        picBox_FPY.Image = ellaVia.Properties.Resources.TM_120_FP_L;
                    }
                    else
                    {
                        picBox_FPY.Image = ellaVia.Properties.Resources.TM_120_FP_R;
                    }
                    break;
                // Aspire layouts reuse the TravelMate floppy images, unlike the other device
                // icons.
                case ellaVia.Enum.UIType.Aspire_96DPI:

                    if (FPYLockStatus == LockStatus.Unlock)
                    {
                        picBox_FPY.Image = ellaVia.Properties.Resources.TM_96_FP_U;
                    }
                    else if (FPYLockStatus == LockStatus.Lock)
                    {
                        picBox_FPY.Image = ellaVia.Properties.Resources.TM_96_FP_L;
                    }
                    else
                    {
                        picBox_FPY.Image = ellaVia.Properties.Resources.TM_96_FP_R;
                    }
                    break;

                case ellaVia.Enum.UIType.Aspire_120DPI:

                    if (FPYLockStatus == LockStatus.Unlock)
                    {
                        picBox_FPY.Image = ellaVia.Properties.Resources.TM_120_FP_U;
                    }
                    else if (FPYLockStatus == LockStatus.Lock)
                    {
                        picBox_FPY.Image = ellaVia.Properties.Resources.TM_120_FP_L;
                    }
                    else
                    {
                        picBox_FPY.Image = ellaVia.Properties.Resources.TM_120_FP_R;
                    }
                    break;

            }

            if (FPYLockStatus == LockStatus.Unlock)
            {
                radBtn_FPY_Unlock.Checked = true;
            }
            else if (FPYLockStatus == LockStatus.Lock)
            {
                radBtn_FPY_Lock.Checked = true;
            }
            else
            {
                radBtn_FPY_RdOnly.Checked = true;
            }
        }

        /// <summary>
        /// Network folders have three states. A status other than Unlock or Lock falls into the
        /// read-only branch.
        /// </summary>
        private void SetNHDDriveIcon(ellaVia.Enum.UIType uiType)
        {
            switch (uiType)
            {
                case ellaVia.Enum.UIType.TravelMate_96DPI:

                    if (NHDLockStatus == LockStatus.Unlock)
                    {
                        picBox_NHD.Image = ellaVia.Properties.Resources.TM_96_HD_U;
                    }
                    else if (NHDLockStatus == LockStatus.Lock)
                    {
                        picBox_NHD.Image = ellaVia.Properties.Resources.TM_96_HD_L;
                    }
                    else
                    {
                        picBox_NHD.Image = ellaVia.Properties.Resources.TM_96_HD_R;
                    }
                    break;
                case ellaVia.Enum.UIType.TravelMate_120DPI:

                    if (NHDLockStatus == LockStatus.Unlock)
                    {
                        picBox_NHD.Image = ellaVia.Properties.Resources.TM_120_HD_U;
                    }
                    else if (NHDLockStatus == LockStatus.Lock)
                    {
                        picBox_NHD.Image = ellaVia.Properties.Resources.TM_120_HD_L;
                    }
                    else
                    {
                        picBox_NHD.Image = ellaVia.Properties.Resources.TM_120_HD_R;
                    }
                    break;

                case ellaVia.Enum.UIType.Aspire_96DPI:

                    if (NHDLockStatus == LockStatus.Unlock)
                    {
                        picBox_NHD.Image = ellaVia.Properties.Resources.AS_96_HD_U;
                    }
                    else if (NHDLockStatus == LockStatus.Lock)
                    {
                        picBox_NHD.Image = ellaVia.Properties.Resources.AS_96_HD_L;
                    }
                    else
                    {
                        picBox_NHD.Image = ellaVia.Properties.Resources.AS_96_HD_R;
                    }
                    break;
                case ellaVia.Enum.UIType.Aspire_120DPI:

                    if (NHDLockStatus == LockStatus.Unlock)
                    {
                        picBox_NHD.Image = ellaVia.Properties.Resources.AS_120_HD_U;
                    }
                    else if (NHDLockStatus == LockStatus.Lock)
                    {
                        picBox_NHD.Image = ellaVia.Properties.Resources.AS_120_HD_L;
                    }
                    else
                    {
                        picBox_NHD.Image = ellaVia.Properties.Resources.AS_120_HD_R;
                    }
                    break;
            }

            if (NHDLockStatus == LockStatus.Unlock)
            {
                radBtn_NHD_Unlock.Checked = true;
            }
            else if (NHDLockStatus == LockStatus.Lock)
            {
                radBtn_NHD_Lock.Checked = true;
            }
            else
            {
                radBtn_NHD_RdOnly.Checked = true;
            }
        }

        /// <summary>
        /// Printer, Bluetooth, infrared and the serial and parallel ports have only two states. Any
        /// status that is not Unlock, read-only included, shows as locked.
        /// </summary>
        private void SetPrinterDriveIcon(ellaVia.Enum.UIType uiType)
        {
            switch (uiType)
            {
                case ellaVia.Enum.UIType.TravelMate_96DPI:

                    if (PrinterLockStatus == LockStatus.Unlock)
                    {
                        picBox_Printer.Image = ellaVia.Properties.Resources.TM_96_PR_U;
                    }
                    else
                    {
                        picBox_Printer.Image = ellaVia.Properties.Resources.TM_96_PR_L;
                    }
                    break;
                case ellaVia.Enum.UIType.TravelMate_120DPI:

                    if (PrinterLockStatus == LockStatus.Unlock)
                    {
                        picBox_Printer.Image = ellaVia.Properties.Resources.TM_120_PR_U;
                    }
                    else
                    {
                        picBox_Printer.Image = ellaVia.Properties.Resources.TM_120_PR_L;
                    }
                    break;

                case ellaVia.Enum.UIType.Aspire_96DPI:

                    if (PrinterLockStatus == LockStatus.Unlock)
                    {
                        picBox_Printer.Image = ellaVia.Properties.Resources.AS_96_PR_U;
                    }
                    else
                    {
                        picBox_Printer.Image = ellaVia.Properties.Resources.AS_96_PR_L;
                    }
                    break;
                case ellaVia.Enum.UIType.Aspire_120DPI:

                    if (PrinterLockStatus == LockStatus.Unlock)
                    {
                        picBox_Printer.Image = ellaVia.Properties.Resources.AS_120_PR_U;
                    }
                    else
                    {
                        picBox_Printer.Image = ellaVia.Properties.Resources.AS_120_PR_L;
                    }
                    break;
            }

            if (PrinterLockStatus == LockStatus.Unlock)
            {
                radBtn_Printer_Unlock.Checked = true;
            }
            else
            {
                radBtn_Printer_Lock.Checked = true;
            }
        }

        private void SetBTDriveIcon(ellaVia.Enum.UIType uiType)
        {
            switch (uiType)
            {
                case ellaVia.Enum.UIType.TravelMate_96DPI:

                    if (BTLockStatus == LockStatus.Unlock)
                    {
                        picBox_BT.Image = ellaVia.Properties.Resources.TM_96_BT_U;
                    }
                    else
                    {
                        picBox_BT.Image = ellaVia.Properties.Resources.TM_96_BT_L;
                    }
                    break;
                case ellaVia.Enum.UIType.TravelMate_120DPI:

                    if (BTLockStatus == LockStatus.Unlock)
                    {
                        picBox_BT.Image = ellaVia.Properties.Resources.TM_120_BT_U;
                    }
                    else
                    {
                        picBox_BT.Image = ellaVia.Properties.Resources.TM_120_BT_L;
                    }
                    break;
                case ellaVia.Enum.UIType.Aspire_96DPI:

                    if (BTLockStatus == LockStatus.Unlock)
                    {
                        picBox_BT.Image = ellaVia.Properties.Resources.AS_96_BT_U;
                    }
                    else
                    {
                        picBox_BT.Image = ellaVia.Properties.Resources.AS_96_BT_L;
                    }
                    break;
                case ellaVia.Enum.UIType.Aspire_120DPI:

                    if (BTLockStatus == LockStatus.Unlock)
                    {
                        picBox_BT.Image = ellaVia.Properties.Resources.AS_120_BT_U;
                    }
                    else
                    {
                        picBox_BT.Image = ellaVia.Properties.Resources.AS_120_BT_L;
                    }
                    break;
            }

            if (BTLockStatus == LockStatus.Unlock)
            {
                radBtn_BT_Unlock.Checked = true;
            }
            else
            {
                radBtn_BT_Lock.Checked = true;
            }
        }

        private void SetIRDriveIcon(ellaVia.Enum.UIType uiType)
        {
            switch (uiType)
            {
                case ellaVia.Enum.UIType.TravelMate_96DPI:

                    if (IRLockStatus == LockStatus.Unlock)
                    {
                        picBox_IR.Image = ellaVia.Properties.Resources.TM_96_IR_U;
                    }
                    else
                    {
                        picBox_IR.Image = ellaVia.Properties.Resources.TM_96_IR_L;
                    }
                    break;
                case ellaVia.Enum.UIType.TravelMate_120DPI:

                    if (IRLockStatus == LockStatus.Unlock)
                    {
                        picBox_IR.Image = ellaVia.Properties.Resources.TM_120_IR_U;
                    }
                    else
                    {
                        picBox_IR.Image = ellaVia.Properties.Resources.TM_120_IR_L;
                    }
                    break;

                case ellaVia.Enum.UIType.Aspire_96DPI:

                    if (IRLockStatus == LockStatus.Unlock)
                    {
                        picBox_IR.Image = ellaVia.Properties.Resources.AS_96_IR_U;
                    }
                    else
                    {
                        picBox_IR.Image = ellaVia.Properties.Resources.AS_96_IR_L;
                    }
                    break;
                case ellaVia.Enum.UIType.Aspire_120DPI:

                    if (IRLockStatus == LockStatus.Unlock)
                    {
                        picBox_IR.Image = ellaVia.Properties.Resources.AS_120_IR_U;
                    }
                    else
                    {
                        picBox_IR.Image = ellaVia.Properties.Resources.AS_120_IR_L;
                    }
                    break;
            }

            if (IRLockStatus == LockStatus.Unlock)
            {
                radBtn_IR_Unlock.Checked = true;
            }
            else
            {
                radBtn_IR_Lock.Checked = true;
            }
        }

        private void SetSerPortDriveIcon(ellaVia.Enum.UIType uiType)
        {
            switch (uiType)
            {
                case ellaVia.Enum.UIType.TravelMate_96DPI:

                    if (SerPortLockStatus == LockStatus.Unlock)
                    {
                        picBox_SerPort.Image = ellaVia.Properties.Resources.TM_96_SP_U;
                    }
                    else
                    {
                        picBox_SerPort.Image = ellaVia.Properties.Resources.TM_96_SP_L;
                    }
                    break;
                case ellaVia.Enum.UIType.TravelMate_120DPI:

                    if (SerPortLockStatus == LockStatus.Unlock)
                    {
                        picBox_SerPort.Image = ellaVia.Properties.Resources.TM_120_SP_U;
                    }
                    else
                    {
                        picBox_SerPort.Image = ellaVia.Properties.Resources.TM_120_SP_L;
                    }
                    break;
                case ellaVia.Enum.UIType.Aspire_96DPI:

                    if (SerPortLockStatus == LockStatus.Unlock)
                    {
                        picBox_SerPort.Image = ellaVia.Properties.Resources.AS_96_SP_U;
                    }
                    else
                    {
                        picBox_SerPort.Image = ellaVia.Properties.Resources.AS_96_SP_L;
                    }
                    break;
                case ellaVia.Enum.UIType.Aspire_120DPI:

                    if (SerPortLockStatus == LockStatus.Unlock)
                    {
                        picBox_SerPort.Image = ellaVia.Properties.Resources.AS_120_SP_U;
                    }
                    else
                    {
                        picBox_SerPort.Image = ellaVia.Properties.Resources.AS_120_SP_L;
                    }
                    break;
            }

            if (SerPortLockStatus == LockStatus.Unlock)
            {
                radBtn_SerPort_Unlock.Checked = true;
            }
            else
            {
                radBtn_SerPort_Lock.Checked = true;
            }
        }

        private void SetParPortDriveIcon(ellaVia.Enum.UIType uiType)
        {
            switch (uiType)
            {
                case ellaVia.Enum.UIType.TravelMate_96DPI:

                    if (ParPortLockStatus == LockStatus.Unlock)
                    {
                        picBox_ParPort.Image = ellaVia.Properties.Resources.TM_96_PP_U;
                    }
                    else
                    {
                        picBox_ParPort.Image = ellaVia.Properties.Resources.TM_96_PP_L;
                    }
                    break;
                case ellaVia.Enum.UIType.TravelMate_120DPI:

                    if (ParPortLockStatus == LockStatus.Unlock)
                    {
                        picBox_ParPort.Image = ellaVia.Properties.Resources.TM_120_PP_U;
                    }
                    else
                    {
                        picBox_ParPort.Image = ellaVia.Properties.Resources.TM_120_PP_L;
                    }
                    break;
                case ellaVia.Enum.UIType.Aspire_96DPI:

                    if (ParPortLockStatus == LockStatus.Unlock)
                    {
                        picBox_ParPort.Image = ellaVia.Properties.Resources.AS_96_PP_U;
                    }
                    else
                    {
                        picBox_ParPort.Image = ellaVia.Properties.Resources.AS_96_PP_L;
                    }
                    break;

                case ellaVia.Enum.UIType.Aspire_120DPI:

                    if (ParPortLockStatus == LockStatus.Unlock)
                    {
                        picBox_ParPort.Image = ellaVia.Properties.Resources.AS_120_PP_U;
                    }
                    else
                    {
                        picBox_ParPort.Image = ellaVia.Properties.Resources.AS_120_PP_L;
                    }
                    break;
            }

            if (ParPortLockStatus == LockStatus.Unlock)
            {
                radBtn_ParPort_Unlock.Checked = true;
            }
            else
            {
                radBtn_ParPort_Lock.Checked = true;
            }
        }

        private void DevicePage_MouseHover(object sender, EventArgs e)
        {
            DevicePage.TabImage = ellaVia.Properties.Resources.MainIcon_Devices_H;
        }

        private void DevicePage_Enter(object sender, EventArgs e)
        {
            DevicePage.TabImage = ellaVia.Properties.Resources.MainIcon_Devices_H;
        }

        private void DevicePage_Leave(object sender, EventArgs e)
        {
        }

        private void DevicePage_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only disabling changes the tab image. Re-enabling keeps the disabled image until a hover
        /// or enter event replaces it.
        /// </summary>
        private void DevicePage_EnabledChanged(object sender, EventArgs e)
        {
            if (!DevicePage.Enabled)
            {
                DevicePage.TabImage = ellaVia.Properties.Resources.MainIcon_Devices_D;
            }
        }

        /// <summary>
        /// Three messages are handled here: device-change notices, a private request to lock or
        /// unlock everything, and close. Only messages that match none of them reach the base
        /// window procedure, so the matched ones never get default handling.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == Win32.WM_DEVICECHANGE)
            {
                WriteLog(strLogFileName, "Get WindowsMessages.WM_DEVICECHANGE");
                // Only arrivals and completed removals matter. Other device-change events, such as
                // query-remove, are logged and then ignored.
                if (m.WParam.ToInt32() == Constant.DBT_DEVICEARRIVAL || m.WParam.ToInt32() == Constant.DBT_DEVICEREMOVECOMPLETE)
                {
                    WriteLog(strLogFileName, "Get m.WParam.ToInt32() == Win32.DBT_DEVICEARRIVAL || m.WParam.ToInt32() == Win32.DBT_DEVICEREMOVECOMPLETE");
                    // The header is read first because its device type decides how the rest of the
                    // broadcast may be read. Only volume notices lead to any work here.
                    DevNotification.DEV_BROADCAST_HDR dev = (DevNotification.DEV_BROADCAST_HDR)Marshal.PtrToStructure(m.LParam, typeof(DevNotification.DEV_BROADCAST_HDR));

                    if (dev.dbch_devicetype == DevNotification.DeviceType.DBT_DEVTYP_VOLUME)
                    {
                        WriteLog(strLogFileName, "Get dev.dbch_devicetype == Win32.DeviceType.DBT_DEVTYP_VOLUME");

                        // The drive list is rebuilt only while the authorization tab is showing.
                        // On other tabs the change is dropped, and switching to that tab
                        // enumerates the drives again anyway.
                        if (AuthPageVisiable)
                        {
                            WriteLog(strLogFileName, "Get dev.dbch_devicetype == EnumAllDrives_Win32");
                            EnumAllDrives_Win32();
                        }
                    }
                }
            }
            else if (m.Msg == Constant.ShowCheckPWDMSG)
            {
                // This stops a second password dialog from opening while one is already up, for
                // example when the same request arrives twice.
                if (!bEnterCheckPWDDlg)
                {
                    // Nothing is applied while another password change holds the mutex. The mutex
                    // handle is released below in every case, so it is never kept across messages.
                    if (!PasswordFunctions.isChangePasswordRunning(ref passwdMutex))
                    {
                        WriteLog(strLogFileName, "Get m.Msg == Constant.ShowCheckPWDMSG");
                        // A WParam of 1 means lock all and 2 means unlock all. Any other value is
                        // logged and otherwise ignored.
                        if (m.WParam.ToInt32() == Constant.LockAll)
                        {
                            WriteLog(strLogFileName, "Get m.WParam.ToInt32() == Constant.LockAll");
                            if (bCheckPWDAction())
                            {
                                // The password is checked before the connection, so a user can
                                // pass the check and still see no change when the service is gone.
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
                            if (bCheckPWDAction())
                            {
                                if (client.IsConnected)
                                {
                                    WriteLog(strLogFileName, "client.UnlockAll();");
                                    client.UnlockAll();
                                }
                            }
                        }
                    }
                    // The handle is closed and then cleared so that the next
                    // isChangePasswordRunning call starts from null.
                    if (passwdMutex != null)
                        passwdMutex.Close();
                    passwdMutex = null;
                }
            }
            else if (m.Msg == Win32.WM_CLOSE)
            {
                // The form closes and disposes itself rather than passing WM_CLOSE on. Recording
                // "-1" marks that no live window handle remains.
                obdaNoCloseForm();
                RecordHandleValue("-1");
                this.Dispose();
            }
            else
                base.WndProc(ref m);
        }

        /// <summary>
        /// The layout is redone and the registry is re-read each time the settings page becomes
        /// visible, so edits made elsewhere show up on every visit.
        /// </summary>
        private void SettingPage_VisibleChanged(object sender, EventArgs e)
        {
            if (SettingPage.Visible)
            {
                // The shown range of 1 to 100 is only a label. The control's own limits are set
                // elsewhere.
                label_Minute.Text = strTempMinutes + " (1 ~ 100)   ";

                // Adjus picBox_SepLine_1 position
                picBox_SepLine_1.Location = new Point(label_Desp_ShortcutKey.Size.Width + 4, picBox_SepLine_1.Location.Y);

                // Adjust picBox_SepLine_2 position
                picBox_SepLine_2.Location = new Point(label_AutoLock_Desp1.Size.Width + 4, picBox_SepLine_2.Location.Y);

                // Adjust pictureBox1 position
                pictureBox1.Location = new Point(label1.Location.X + label1.Size.Width + 4, pictureBox1.Location.Y);

                // Adjust picBox_SepLine_2 size
                picBox_SepLine_2.Size = new Size(picBox_SepLine_1.Location.X + picBox_SepLine_1.Size.Width - picBox_SepLine_2.Location.X, 1);

                // Adjust pictureBox1 size
                pictureBox1.Size = new Size(picBox_SepLine_1.Location.X + picBox_SepLine_1.Size.Width - pictureBox1.Location.X, 1);

                // Adjust timelabel position
                label_Minute.Location = new Point(AutoLockTime.Location.X + AutoLockTime.Size.Width + 9, label_Wait.Location.Y);

                // The key is opened read-only. If it is missing, the hotkey, delay and checkbox
                // keep whatever values they already had.
                RegistryKey rkBase = Registry.LocalMachine.OpenSubKey("Software\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", false);

                if (rkBase != null)
                {
                    // A missing hotkey value clears the box but leaves strHotkeyOrig unchanged.
                    if (rkBase.GetValue("HotKeyValue") == null)
                    {
                        txtBox_ShortCut.Text = "";
                    }
                    else
                    {
                        txtBox_ShortCut.Text = rkBase.GetValue("HotKeyValue").ToString();
                        strHotkeyOrig = txtBox_ShortCut.Text;
                    }

                    if (rkBase.GetValue("AutoLockTime") != null)
                    {
                        strAutoLockMins = rkBase.GetValue("AutoLockTime").ToString();
                    }
                    else
                    {
                        strAutoLockMins = "1";
                    }

                    // A delay below 1, such as 0 or a negative number, is raised to 1. A value
                    // that is not a number throws here. A value above the control's Maximum throws
                    // when it is assigned below.
                    if (Convert.ToInt32(strAutoLockMins) < 1)
                    {
                        strAutoLockMins = "1";
                    }

                    AutoLockTime.Value = Convert.ToInt32(strAutoLockMins);
                    // The delay control is disabled by default and turned on only when
                    // AutoLockState is "true", ignoring case.
                    AutoLockTime.Enabled = false;

                    if (rkBase.GetValue("AutoLockState") != null)
                    {
                        if (rkBase.GetValue("AutoLockState").ToString().ToLower().Equals("true"))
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

                    rkBase.Close();
                }
            }
        }

        /// <summary>
        /// This rebuilds the client when the file-system status reads as Service_Disconnect. Any
        /// exception, such as a stopped service, is written to the log.
        /// </summary>
        private void ReConnectServer()
        {

            // If the lock status of any USB disk W/R/O we have to reconnect to service
            // due to the Client library will be invalid in this case.

            try
            {
                if (client.GetDevLockStatus(DeviceType.FileSystem) == LockStatus.Service_Disconnect)
                {
                    // Remote the handler before reconnecting
                    client.LockStatusChanged -= new LockStatusChangedHandler(client_LockStatusChanged);
                    // The handler is removed from the old client first so that a stale client
                    // cannot raise status events into this form.
                    client = null;
                    client = new global::obdaNo.Client.Client();
                    // The handler is attached only after logon, so no status events arrive for a
                    // client that has not logged on.
                    CommonFunction.ClientLogon(client);
                    client.LockStatusChanged += new LockStatusChangedHandler(client_LockStatusChanged);
                }
            }
            catch (Exception e)
            {
                WriteLog(strLogFileName, "ReConnectServer(), " + e.ToString());
            }
        }

        /// <summary>
        /// Changes made on the device page stay in the tmp fields until the password check passes.
        /// Cancel leaves both the service and the Apply button as they were.
        /// </summary>
        private void btn_Apply_Click(object sender, EventArgs e)
        {
            bool bLock = false;
            if (client.IsConnected)
            {
                WriteLog(strLogFileName, "client connected");
                if (!PasswordFunctions.isChangePasswordRunning(ref passwdMutex))
                {

                    // The extra notice appears only when the network folder is newly set to
                    // read-only, not when it is already read-only. It is shown before the password
                    // prompt.
                    if (tmpNHDLockStatus != NHDLockStatus && tmpNHDLockStatus == LockStatus.Readonly)
                    {
                        Form NetDeviceMsg = new NetDeviceMessage_Dlg();
                        NetDeviceMsg.ShowDialog();
                        NetDeviceMsg.Dispose();
                    }

                    WriteLog(strLogFileName, "CheckPassword()");
                    Framework.PasswordCenter.Dialog.CheckPassword CheckPWDDlg = new Framework.PasswordCenter.Dialog.CheckPassword();
                    CheckPWDDlg.Icon = new Icon(Helper.BaseFolder + "//obdaNo//obdaNo.ico");

                    // Results other than OK or Cancel leave bLock false, so they count as a failed
                    // check.
                    switch (CheckPWDDlg.ShowDialog(this))
                    {
                        case DialogResult.OK:
                            WriteLog(strLogFileName, "CheckPassword success");
                            bLock = true;
                            this.Refresh();
                            break;
                        case DialogResult.Cancel:
                            WriteLog(strLogFileName, "CheckPassword fail");
                            bLock = false;
                            break;
                    }
                    CheckPWDDlg.Dispose();
                    CheckPWDDlg.Icon.Dispose();
                }
                // The mutex is released on every path, including when a password change was
                // already running and no dialog was shown.
                if (passwdMutex != null)
                    passwdMutex.Close();
                passwdMutex = null;
                // ApplyAction runs only after the mutex is released, so the service calls never
                // happen while the mutex is held.
                if (bLock)
                {
                    WriteLog(strLogFileName, "ApplyAction()");
                    ApplyAction();
                }
            }
        }

        /// <summary>
        /// This shows the password dialog for the lock-all and unlock-all messages. It returns true
        /// only on OK.
        /// </summary>
        private bool bCheckPWDAction()
        {
            bool bLock = false;
            WriteLog(strLogFileName, "bCheckPWDAction()");
            Framework.PasswordCenter.Dialog.CheckPassword CheckPWDDlg = new Framework.PasswordCenter.Dialog.CheckPassword();
            CheckPWDDlg.Icon = new Icon(Helper.BaseFolder + "//obdaNo//obdaNo.ico");
            // This flag is what WndProc checks to turn away re-entrant requests. It is set before
            // ShowDialog because the modal loop keeps dispatching messages to this window.
            bEnterCheckPWDDlg = true;
            switch (CheckPWDDlg.ShowDialog(this))
            {
                case DialogResult.OK:
                    WriteLog(strLogFileName, "CheckPassword success");
                    bLock = true;
                    this.Refresh();
                    break;
                case DialogResult.Cancel:
                    WriteLog(strLogFileName, "CheckPassword fail");
                    bLock = false;
                    break;
            }
            CheckPWDDlg.Dispose();
            CheckPWDDlg.Icon.Dispose();
            // If ShowDialog throws, this reset never runs, and later lock-all and unlock-all
            // requests are ignored.
            bEnterCheckPWDDlg = false;

            return bLock;
        }

        /// <summary>
        /// Only devices whose pending status differs from the current one are sent to the service,
        /// so an Apply with no changes makes no service calls.
        /// </summary>
        public void ApplyAction()
        {
            // When the client is missing or disconnected, nothing is sent, yet Apply is still
            // disabled below.
            if (client != null && client.IsConnected)
            {
                if (!tmpRHDLockStatus.Equals(RHDLockStatus))
                {
                    client.SetDevLockStatus(DeviceType.HardDisk, tmpRHDLockStatus);
                }

                if (!tmpODDLockStatus.Equals(ODDLockStatus))
                {
                    client.SetDevLockStatus(DeviceType.CDRom, tmpODDLockStatus);
                }

                if (!tmpFPYLockStatus.Equals(FPYLockStatus))
                {
                    client.SetDevLockStatus(DeviceType.FloppyPuls165, tmpFPYLockStatus);
                }

                if (!tmpNHDLockStatus.Equals(NHDLockStatus))
                {
                    client.SetDevLockStatus(DeviceType.NetWorkFolder, tmpNHDLockStatus);
                }

                if (!tmpPrinterLockStatus.Equals(PrinterLockStatus))
                {
                    client.SetDevLockStatus(DeviceType.Printer, tmpPrinterLockStatus);
                }

                if (!tmpBTLockStatus.Equals(BTLockStatus))
                {
                    client.SetDevLockStatus(DeviceType.BlueTooth, tmpBTLockStatus);
                }

                if (!this.tmpIRLockStatus.Equals(IRLockStatus))
                {
                    client.SetDevLockStatus(DeviceType.IRDA, tmpIRLockStatus);
                }

                if (!this.tmpSerPortLockStatus.Equals(SerPortLockStatus))
                {
                    client.SetDevLockStatus(DeviceType.SerialPort, tmpSerPortLockStatus);
                }

                if (!this.tmpParPortLockStatus.Equals(ParPortLockStatus))
                {
                    client.SetDevLockStatus(DeviceType.ParallelPort, tmpParPortLockStatus);
                }
            }

            // Apply is disabled here on the assumption that the pending and current statuses now
            // agree.
            btn_Apply.Enabled = false;
        }

        private void obdaNoTab_TabPageChangedEvent(object sender, int index)
        {
            // The tab index is compared with the enum's integer value. Reordering the tabs means
            // changing obdaNoPageTabIndex to match.
            if (index == Convert.ToInt32(Enum.obdaNoPageTabIndex.AuthorizationPage))
            {
                AuthPage.TabImage = ellaVia.Properties.Resources.MainIcon_Authorization_H;
                DevicePage.TabImage = ellaVia.Properties.Resources.MainIcon_Devices_N;
                SettingPage.TabImage = ellaVia.Properties.Resources.MainIcon_Settings_N;

                // The fixed-drive list is read again on every visit, before the one-time page
                // setup and before drives are enumerated.
                GetFixedDriveList();

                // Button layout and the exclude-drive list are set up only on the first visit to
                // the tab.
                if (!bAuthPageInitialized)
                {
                    InitAuthPage();
                    bAuthPageInitialized = true;
                }

                EnumAllDrives_Win32();

                // While the file system is fully locked, authorizing or disabling removable drives
                // is turned off. Nothing on this path turns the two buttons back on.
                if (client.GetDevLockStatus(DeviceType.FileSystem) == LockStatus.Lock)
                {
                    btn_Auth.Enabled = false;
                    btn_Disable.Enabled = false;
                }

                // This flag is set last, so a device-change message that arrives mid-setup does
                // not enumerate drives on a half-built page.
                AuthPageVisiable = true;
            }
            else if (index == Convert.ToInt32(Enum.obdaNoPageTabIndex.SettingPage))
            {
                AuthPage.TabImage = ellaVia.Properties.Resources.MainIcon_Authorization_N;
                DevicePage.TabImage = ellaVia.Properties.Resources.MainIcon_Devices_N;
                SettingPage.TabImage = ellaVia.Properties.Resources.MainIcon_Settings_H;

                if (!bSettingPageInitialized)
                {
                    InitSettingPage();
                    bSettingPageInitialized = true;
                }

                AuthPageVisiable = false;
            }
            else
            {
                AuthPage.TabImage = ellaVia.Properties.Resources.MainIcon_Authorization_N;
                DevicePage.TabImage = ellaVia.Properties.Resources.MainIcon_Devices_H;
                SettingPage.TabImage = ellaVia.Properties.Resources.MainIcon_Settings_N;

                AuthPageVisiable = false;
            }

        }

        /// <summary>
        /// This runs once per form. The buttons are aligned against the device list, so the list
        /// must already have its final size.
        /// </summary>
        private void InitAuthPage()
        {
            strAryExcluDrive = CommonFunction.GetExcludeDriveList();

            instAuthFuncs = new AuthPageFunctions();

            // Adjust button_Disable position
            btn_Disable.Location = new Point(listView_Devices.Location.X + listView_Devices.Size.Width - btn_Disable.Size.Width, btn_Disable.Location.Y); ;

            // Adjust buttton_Auth position
            btn_Auth.Location = new Point(btn_Disable.Location.X - 10 - btn_Auth.Size.Width, btn_Disable.Location.Y); ;
        }

        /// <summary>
        /// Volume change events are accepted here but have no effect, since drive updates come
        /// through WM_DEVICECHANGE in WndProc.
        /// </summary>
        private void obdaNoVolumeChange(VolumeChangeType type, char[] driveLetters)
        {
        }

    }
}
