/*
 * A device-lock settings page that keeps two copies of the lock status for each of nine device
 * types: the committed value reported by `client` (`XLockStatus`), and a pending value the user
 * edits through radio buttons (`tmpXLockStatus`). `initControls` seeds both copies from
 * `client.GetDevLockStatus`, draws the icons and sets the "all devices" radios. After that, the
 * per-device radio handlers change only the pending copies, while `client_LockStatusChanged`
 * changes only the committed copies and redraws that device's icon. Both paths end in
 * `applyButtonControl`, which enables Apply and sets `bSettingChange` whenever any pending value
 * differs from its committed value. Icon choice depends on `CurUIType`, which `SetUIType` derives
 * from DPI and theme, so `CurUIType` must be set before `initControls`, `SetFormLayout` or any
 * icon setter runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Security.Cryptography.X509Certificates;
using System.Timers;
using System.Threading;
using System.IO.Ports;
using System.Management;

using System.Drawing.Text;
using Activator = System.Activator;
using Brush = System.Drawing.Brush;
using Brushes = System.Drawing.Brushes;
using CharacterRange = System.Drawing.CharacterRange;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using FontStyle = System.Drawing.FontStyle;
using Graphics = System.Drawing.Graphics;
using Rectangle = System.Drawing.Rectangle;
using Convert = System.Convert;

using Framework.UIComponent;
using Framework.PasswordCenter;


using obdaNo.Client;
using obdaNo.Serv.Interface;
using Framework.Library;
using Framework.Utility;

using RadioButton = Framework.UIComponent.RadioButton;

namespace ellaVia
{
    /// <summary>
    /// This class implement a simple Lock Windows Base on .NET Framework and C#
    /// </summary>
    public partial class obdaNo_Commercial : ComForm
    {
        #region Init
        /// <summary>
        /// Reads the committed status of all nine device types once, draws their icons, and then
        /// picks the matching "all devices" radio. Counts from 1 to 8 leave both "all devices"
        /// radios untouched here.
        /// </summary>
        private void initControls()
        {
            int count = 0;
            bool disableApplyBtn = false;

            // `CurUIType` is read here and by every icon setter below, so it must already hold the
            // value from `SetUIType`.
            SetUISize(CurUIType);

            // Each chained assignment stores the same value in the committed field and in its
            // pending twin. Because the two start equal, `applyButtonControl` sees no difference
            // until a radio handler or a client event changes one side.
            RHDLockStatus = tmpRHDLockStatus = client.GetDevLockStatus(DeviceType.RHD);
            ODDLockStatus = tmpODDLockStatus = client.GetDevLockStatus(DeviceType.ODD);
            FPYLockStatus = tmpFPYLockStatus = client.GetDevLockStatus(DeviceType.FPY);
            NHDLockStatus = tmpNHDLockStatus = client.GetDevLockStatus(DeviceType.NHD);
            PrinterLockStatus = tmpPrinterLockStatus = client.GetDevLockStatus(DeviceType.Printer);
            BTLockStatus = tmpBTLockStatus = client.GetDevLockStatus(DeviceType.BlueTooth);
            IRLockStatus = tmpIRLockStatus = client.GetDevLockStatus(DeviceType.IR);
            SerPortLockStatus = tmpSerPortLockStatus = client.GetDevLockStatus(DeviceType.SerialPort);
            ParPortLockStatus = tmpParPortLockStatus = client.GetDevLockStatus(DeviceType.ParallelPort);

            // Only the four drive types are checked for ReadOnly. The flag matters only for the
            // count-zero case below, where a read-only drive would otherwise be shown as "unlock
            // all".
            if (RHDLockStatus == LockStatus.ReadOnly ||
                ODDLockStatus == LockStatus.ReadOnly ||
                FPYLockStatus == LockStatus.ReadOnly ||
                NHDLockStatus == LockStatus.ReadOnly)
            {
                disableApplyBtn = true;
            }

            // These calls come after the statuses are loaded because each setter reads the
            // committed field. The RHD and ODD setters also check the radio that matches that
            // status.
            SetRHDDriveIcon(CurUIType);
            SetODDDriveIcon(CurUIType);
            SetFPYDriveIcon(CurUIType);
            SetNHDDriveIcon(CurUIType);
            SetPrinterDriveIcon(CurUIType);
            SetIRDriveIcon(CurUIType);
            SetBTDriveIcon(CurUIType);
            SetSerPortDriveIcon(CurUIType);
            SetParPortDriveIcon(CurUIType);
            
            // Counts committed statuses equal to Locked, so the result lies between 0 and 9.
            count = LockDeviceCount();

            // A count of zero does not prove that every device is UnLocked, because ReadOnly also
            // fails the Locked test. For example, RHD ReadOnly with the other eight UnLocked gives
            // count 0, but `disableApplyBtn` is true, so "unlock all" stays unchecked.
            if (count == 0)
            {
                if (!disableApplyBtn)
                {
                    radBtn_AllDevice_Unlock.Checked = true;
                }
            }
            // Nine means all nine committed statuses are Locked, so no ReadOnly device can be
            // present and no extra guard is needed.
            if (count == 9)
            {
                radBtn_AllDevice_Lock.Checked = true;
            }
        }

        /// <summary>
        /// Disables each control directly in the form's `Controls` collection. Children of a
        /// disabled container cannot be used either, though their own `Enabled` flags are not
        /// changed. The cast succeeds because a WinForms `Controls` collection only holds `Control`
        /// instances.
        /// </summary>
        public void DisableButton()
        {
            foreach (object o in Controls)
            {
                ((Control)o).Enabled = false;
            }
        }

        /// <summary>
        /// Works from the committed fields, not the pending `tmp` fields, so it reflects what
        /// `client` last reported rather than what the user has selected. Every call writes the
        /// count to the log.
        /// </summary>
        public int LockDeviceCount()
        {
            int lockCount = 0;
            if (RHDLockStatus == LockStatus.Locked) lockCount++;
            if (ODDLockStatus == LockStatus.Locked) lockCount++;
            if (FPYLockStatus == LockStatus.Locked) lockCount++;
            if (NHDLockStatus == LockStatus.Locked) lockCount++;
            if (PrinterLockStatus == LockStatus.Locked) lockCount++;
            if (BTLockStatus == LockStatus.Locked) lockCount++;
            if (IRLockStatus == LockStatus.Locked) lockCount++;
            if (SerPortLockStatus == LockStatus.Locked) lockCount++;
            if (ParPortLockStatus == LockStatus.Locked) lockCount++;

            WriteLog(strLogFileName, "Current Lock count = " + lockCount.ToString());

            return lockCount;
        }

        /// <summary>
        /// Handles a status report for one device type. It stores the value as committed, redraws
        /// that device's icon and radio, and then re-runs the Apply check. If the report matches a
        /// pending choice the user already made, Apply turns off again. A type outside the nine
        /// cases changes nothing, but the Apply check still runs.
        /// </summary>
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
                case DeviceType.BlueTooth:
                    BTLockStatus = status;
                    SetBTDriveIcon(CurUIType);
                    break;
                case DeviceType.IR:
                    IRLockStatus = status;
                    SetIRDriveIcon(CurUIType);
                    break;
                case DeviceType.SerialPort:
                    SerPortLockStatus = status;
                    SetSerPortDriveIcon(CurUIType);
                    break;
                case DeviceType.ParallelPort:
                    ParPortLockStatus = status;
                    SetParPortDriveIcon(CurUIType);
                    break;
                default:
                    break;
            }

            // Runs after the switch so the comparison sees the committed value that was just
            // updated.
            applyButtonControl();
        }

        /// <summary>
        /// Compares each pending status with its committed twin to decide whether Apply is enabled.
        /// It then re-derives the "all devices" radios from the pending values only, and finally
        /// copies Apply's state into `bSettingChange`.
        /// </summary>
        private void applyButtonControl()
        {
            WriteLog(strLogFileName, "Check apply change button status");
            
            // One difference among the nine pairs is enough. For example, if IR is pending Locked
            // but committed UnLocked, Apply is enabled even when the other eight pairs match.
            if (tmpRHDLockStatus != RHDLockStatus ||
                tmpODDLockStatus != ODDLockStatus ||
                tmpNHDLockStatus != NHDLockStatus ||
                tmpFPYLockStatus != FPYLockStatus ||
                tmpBTLockStatus != BTLockStatus ||
                tmpIRLockStatus != IRLockStatus ||
                tmpPrinterLockStatus != PrinterLockStatus ||
                tmpSerPortLockStatus != SerPortLockStatus ||
                tmpParPortLockStatus != ParPortLockStatus)
            {
                WriteLog(strLogFileName, "Enable Apply button");
                btn_Apply.Enabled = true;
            }
            else
            {
                WriteLog(strLogFileName, "Disable Apply button");
                btn_Apply.Enabled = false;
            }

            // Both "all devices" radios are cleared first, so a mixed pending state leaves neither
            // checked. For example, eight pending Locked and one UnLocked matches neither test
            // below.
            radBtn_AllDevice_Lock.Checked = false;
            radBtn_AllDevice_Unlock.Checked = false;
            // All nine pending values must be Locked; a single ReadOnly drive blocks this, just as
            // it blocks the UnLocked test that follows.
            if (tmpRHDLockStatus == LockStatus.Locked &&
            tmpODDLockStatus == LockStatus.Locked &&
            tmpNHDLockStatus == LockStatus.Locked &&
            tmpFPYLockStatus == LockStatus.Locked &&
            tmpPrinterLockStatus == LockStatus.Locked &&
            tmpBTLockStatus == LockStatus.Locked &&
            tmpIRLockStatus == LockStatus.Locked &&
            tmpSerPortLockStatus == LockStatus.Locked &&
            tmpParPortLockStatus == LockStatus.Locked)
            {
                WriteLog(strLogFileName, "Enable radBtn_AllDevice_Lock");
                radBtn_AllDevice_Lock.Checked = true;
            }
            if (tmpRHDLockStatus == LockStatus.UnLocked &&
                tmpODDLockStatus == LockStatus.UnLocked &&
                tmpFPYLockStatus == LockStatus.UnLocked &&
                tmpNHDLockStatus == LockStatus.UnLocked &&
                tmpPrinterLockStatus == LockStatus.UnLocked &&
                tmpBTLockStatus == LockStatus.UnLocked &&
                tmpIRLockStatus == LockStatus.UnLocked &&
                tmpSerPortLockStatus == LockStatus.UnLocked &&
                tmpParPortLockStatus == LockStatus.UnLocked)
            {
                WriteLog(strLogFileName, "Enable radBtn_AllDevice_Unlock");
                radBtn_AllDevice_Unlock.Checked = true;
            }

            // `bSettingChange` always ends equal to `btn_Apply.Enabled`, so other code can read
            // pending changes from the flag without touching the button.
            if (btn_Apply.Enabled)
            {
                bSettingChange = true;
            }
            else
            {
                bSettingChange = false;
            }
        }

        /// <summary>
        /// Builds a two-bit code: bit 0 is 0 at 100% DPI and 1 at any other DPI setting, and bit 1
        /// is 0 for the TravelMate theme and 1 for any other theme. For example, 120% DPI with a
        /// non-TravelMate theme gives 1 | 2 = 3, which maps to `Aspire_120DPI`. Only 0 to 3 can
        /// occur, so the default branch is never reached.
        /// </summary>
        private Enum.UIType SetUIType()
        {
            Enum.UIType uiType;
            int Dpi, style;
            int iFlag = 0;

            Framework.Library.Enum.DPISetting info = eAPHelper.GetDPISetting();
            if (info == Framework.Library.Enum.DPISetting.DPI_100)
            {
                Dpi = 0;
            }
            else
            {
                Dpi = 1;
            }

            Framework.Library.Enum.UIStyle currentUITheme = eAPHelper.GetCurrentUITheme();
            if (currentUITheme == Framework.Library.Enum.UIStyle.TravelMate)
            {
                style = 0;
            }
            else
            {
                style = 2;
            }

            iFlag = Dpi | style;
            switch (iFlag)
            {
                case 0x00:
                    uiType = Enum.UIType.TravelMate_96DPI;
                    break;
                case 0x01:
                    uiType = Enum.UIType.TravelMate_120DPI;
                    break;
                case 0x02:
                    uiType = Enum.UIType.Aspire_96DPI;
                    break;
                case 0x03:
                    uiType = Enum.UIType.Aspire_120DPI;
                    break;
                default:
                    uiType = Enum.UIType.TravelMate_96DPI;
                    break;
            }

            return uiType;
        }

        /// <summary>
        /// Sets the three tab images for the current UI type, copies the tab names from the hidden
        /// labels, and moves `instLabel` onto the device tab. The `Aspire_96DPI` case assigns no
        /// tab images, so the tabs keep whatever images they already had.
        /// </summary>
        private void SetFormLayout()
        {
            switch (CurUIType)
            {
                case Enum.UIType.TravelMate_96DPI:
                    DevicePage.TabImage = ellaVia.Properties.Resources.MainIcon_Devices;
                    SettingPage.TabImage = ellaVia.Properties.Resources.MainIcon_Settings_N;
                    AuthPage.TabImage = ellaVia.Properties.Resources.MainIcon_Authorization_N;
                    break;
                case Enum.UIType.TravelMate_120DPI:
                    DevicePage.TabImage = ellaVia.Properties.Resources.TravelMate__120dpi_MainIcon_Devices_N;
                    SettingPage.TabImage = ellaVia.Properties.Resources.TravelMate__120dpi_MainIcon_Settings_N;
                    AuthPage.TabImage = ellaVia.Properties.Resources.TravelMate__120dpi_MainIcon_Authorization_N;
                    break;
                case Enum.UIType.Aspire_96DPI:
                    break;
                case Enum.UIType.Aspire_120DPI:
                    DevicePage.TabImage = ellaVia.Properties.Resources.Aspire_120dpi_MainIcon_Devices_N;
                    SettingPage.TabImage = ellaVia.Properties.Resources.Aspire_120dpi_MainIcon_Settings_N;
                    AuthPage.TabImage = ellaVia.Properties.Resources.Aspire_120dpi_MainIcon_Authorization_N;
                    break;
                default:
                    DevicePage.TabImage = ellaVia.Properties.Resources.MainIcon_Devices;
                    SettingPage.TabImage = ellaVia.Properties.Resources.MainIcon_Settings_N;
                    AuthPage.TabImage = ellaVia.Properties.Resources.MainIcon_Authorization_N;
                    break;
            }

            AuthPage.TabName = label_Authorization.Text;
            DevicePage.TabName = label_Devices.Text;
            SettingPage.TabName = label_Settings.Text;

            // Adding `instLabel` to `DevicePage.Controls` makes it a child of that page, so the
            // `Location` below is measured from the page's corner.
            DevicePage.Controls.Add(instLabel);

            // The 96 DPI types place the label 14 pixels down; the larger-DPI types use 24 pixels
            // to clear the taller tab header.
            if (CurUIType == Enum.UIType.Aspire_96DPI || CurUIType == Enum.UIType.TravelMate_96DPI)
            {
                instLabel.Location = new Point(18, 14);
            }
            else
            {
                instLabel.Location = new Point(18, 24);
            }
        }
        #endregion

        #region Control Events
        /// <summary>
        /// Turns whichever RHD radio raised the event into a pending status, then re-runs the Apply
        /// check. A sender that is not this `RadioButton` type casts to null and is ignored. Any
        /// RHD radio other than Unlock or Lock, such as `radBtn_RHD_RdOnly`, maps to ReadOnly. The
        /// committed `RHDLockStatus` is not touched.
        /// </summary>
        private void radioButton_RHD_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton btn = sender as RadioButton;
            if (btn != null)
            {
                if (btn.Equals(radBtn_RHD_Unlock))
                {
                    tmpRHDLockStatus = LockStatus.UnLocked;
                }
                else if (btn.Equals(radBtn_RHD_Lock))
                {
                    tmpRHDLockStatus = LockStatus.Locked;
                }
                else
                {
                    tmpRHDLockStatus = LockStatus.ReadOnly;
                }
                applyButtonControl();
            }
        }

        /// <summary>
        /// Same three-way mapping as the RHD handler, applied to the ODD pending status.
        /// </summary>
        private void radioButton_ODD_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton btn = sender as RadioButton;
            if (btn != null)
            {
                if (btn.Equals(radBtn_ODD_Unlock))
                {
                    tmpODDLockStatus = LockStatus.UnLocked;
                }
                else if (btn.Equals(radBtn_ODD_Lock))
                {
                    tmpODDLockStatus = LockStatus.Locked;
                }
                else
                {
                    tmpODDLockStatus = LockStatus.ReadOnly;
                }
                applyButtonControl();
            }
        }

        /// <summary>
        /// Same three-way mapping as the RHD handler, applied to the FPY pending status.
        /// </summary>
        private void radioButton_FPY_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton btn = sender as RadioButton;
            if (btn != null)
            {
                if (btn.Equals(radBtn_FPY_Unlock))
                {
                    tmpFPYLockStatus = LockStatus.UnLocked;
                }
                else if (btn.Equals(radBtn_FPY_Lock))
                {
                    tmpFPYLockStatus = LockStatus.Locked;
                }
                else
                {
                    tmpFPYLockStatus = LockStatus.ReadOnly;
                }
                applyButtonControl();
            }
        }

        /// <summary>
        /// Same three-way mapping as the RHD handler, applied to the NHD pending status.
        /// </summary>
        private void radioButton_NHD_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton btn = sender as RadioButton;
            if (btn != null)
            {
                if (btn.Equals(radBtn_NHD_Unlock))
                {
                    tmpNHDLockStatus = LockStatus.UnLocked;
                }
                else if (btn.Equals(radBtn_NHD_Lock))
                {
                    tmpNHDLockStatus = LockStatus.Locked;
                }
                else
                {
                    tmpNHDLockStatus = LockStatus.ReadOnly;
                }
                applyButtonControl();
            }
        }

        /// <summary>
        /// Printer has only two outcomes: the Unlock radio gives UnLocked, and any other printer
        /// radio gives Locked. The Bluetooth, IR, serial-port and parallel-port handlers below
        /// follow the same two-way rule, so none of these five can produce a pending ReadOnly.
        /// </summary>
        private void radioButton_Printer_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton btn = sender as RadioButton;
            if (btn != null)
            {
                if (btn.Equals(radBtn_Printer_Unlock))
                {
                    tmpPrinterLockStatus = LockStatus.UnLocked;
                }
                else
                {
                    tmpPrinterLockStatus = LockStatus.Locked;
                }
                applyButtonControl();
            }
        }

        private void radioButton_BT_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton btn = sender as RadioButton;
            if (btn != null)
            {
                if (btn.Equals(radBtn_BT_Unlock))
                {
                    tmpBTLockStatus = LockStatus.UnLocked;
                }
                else
                {
                    tmpBTLockStatus = LockStatus.Locked;
                }
                applyButtonControl();
            }
        }

        private void radioButton_IR_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton btn = sender as RadioButton;
            if (btn != null)
            {
                if (btn.Equals(radBtn_IR_Unlock))
                {
                    tmpIRLockStatus = LockStatus.UnLocked;
                }
                else
                {
                    tmpIRLockStatus = LockStatus.Locked;
                }
                applyButtonControl();
            }
        }

        private void radioButton_SerPort_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton btn = sender as RadioButton;
            if (btn != null)
            {
                if (btn.Equals(radBtn_SerPort_Unlock))
                {
                    tmpSerPortLockStatus = LockStatus.UnLocked;
                }
                else
                {
                    tmpSerPortLockStatus = LockStatus.Locked;
                }
                applyButtonControl();
            }
        }

        private void radioButton_ParPort_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton btn = sender as RadioButton;
            if (btn != null)
            {
                if (btn.Equals(radBtn_ParPort_Unlock))
                {
                    tmpParPortLockStatus = LockStatus.UnLocked;
                }
                else
                {
                    tmpParPortLockStatus = LockStatus.Locked;
                }
                applyButtonControl();
            }
        }

        /// <summary>
        /// Checks the Lock radio of all nine devices. Only radio states change here; any pending
        /// status follows from whatever `CheckedChanged` handlers those radios raise, and nothing
        /// is sent to `client` until Apply is used.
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
        /// Mirror of the lock-all click: it checks the Unlock radio of all nine devices and sends
        /// nothing to `client`.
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
        #endregion

        #region Icon Control
        /// <summary>
        /// Chooses the "all devices" picture from the committed lock count: exactly 9 gives the
        /// lock-all image, and any smaller count gives the unlock-all image. Both Aspire types
        /// reuse the TravelMate images of the same DPI. It then redraws every per-device icon,
        /// which also resets each device radio to its committed status.
        /// </summary>
        private void SetDeviceIcon()
        {
            int count = LockDeviceCount();
            switch (CurUIType)
            {
                case Enum.UIType.TravelMate_96DPI:
                    if (count == 9)
                    {
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.TM_96_LOCKALL_NEW;
                    }
                    else
                    {
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.TM_96_UNLOCKALL_NEW;
                    }
                    break;
                case Enum.UIType.TravelMate_120DPI:
                    if (count == 9)
                    {
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.TM_120_LOCKALL_NEW;
                    }
                    else
                    {
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.TM_120_UNLOCKALL_NEW;
                    }
                    break;
                case Enum.UIType.Aspire_96DPI:
                    if (count == 9)
                    {
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.TM_96_LOCKALL_NEW;
                    }
                    else
                    {
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.TM_96_UNLOCKALL_NEW;
                    }
                    break;
                case Enum.UIType.Aspire_120DPI:
                    if (count == 9)
                    {
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.TM_120_LOCKALL_NEW;
                    }
                    else
                    {
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.TM_120_UNLOCKALL_NEW;
                    }
                    break;
                default:
                    if (count == 9)
                    {
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.TM_96_LOCKALL_NEW;
                    }
                    else
                    {
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.TM_96_UNLOCKALL_NEW;
                    }
                    break;
            }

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

        /// <summary>
        /// Acts only when this radio becomes checked. Unchecking it, as `applyButtonControl` does
        /// for mixed states, leaves the last "all devices" picture in place. The image depends only
        /// on DPI, because the Aspire cases reuse the TravelMate images.
        /// </summary>
        private void radBtn_AllDevice_Lock_CheckedChanged(object sender, EventArgs e)
        {
            if (radBtn_AllDevice_Lock.Checked)
            {
                switch (CurUIType)
                {
                    case Enum.UIType.TravelMate_96DPI:
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.TM_96_LOCKALL_NEW;
                        break;
                    case Enum.UIType.TravelMate_120DPI:
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.TM_120_LOCKALL_NEW;
                        break;
                    case Enum.UIType.Aspire_96DPI:
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.TM_96_LOCKALL_NEW;
                        break;
                    case Enum.UIType.Aspire_120DPI:
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.TM_120_LOCKALL_NEW;
                        break;
                    default:
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.TM_96_LOCKALL_NEW;
                        break;
                }
            }
        }

        /// <summary>
        /// Unlock counterpart of the handler above, with the same rule that an uncheck changes
        /// nothing.
        /// </summary>
        private void radBtn_AllDevice_Unlock_CheckedChanged(object sender, EventArgs e)
        {
            if (radBtn_AllDevice_Unlock.Checked)
            {
                switch (CurUIType)
                {
                    case Enum.UIType.TravelMate_96DPI:
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.TM_96_UNLOCKALL_NEW;
                        break;
                    case Enum.UIType.TravelMate_120DPI:
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.TM_120_UNLOCKALL_NEW;
                        break;
                    case Enum.UIType.Aspire_96DPI:
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.TM_96_UNLOCKALL_NEW;
                        break;
                    case Enum.UIType.Aspire_120DPI:
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.TM_120_UNLOCKALL_NEW;
                        break;
                    default:
                        picBox_AllDevices.Image = ellaVia.Properties.Resources.TM_96_UNLOCKALL_NEW;
                        break;
                }
            }
        }

        /// <summary>
        /// Picks the RHD picture from the UI type and the committed `RHDLockStatus`. Any status
        /// other than UnLocked or Locked gets the read-only image. There is no default case, so an
        /// unknown UI type leaves the picture as it was.
        /// </summary>
        private void SetRHDDriveIcon(Enum.UIType uiType)
        {
            switch (uiType)
            {
                case Enum.UIType.TravelMate_96DPI:
                    if (RHDLockStatus == LockStatus.UnLocked)
                    {
                        picBox_RHD.Image = ellaVia.Properties.Resources.TM_96_RM_U_NEW;
                    }
                    else if (RHDLockStatus == LockStatus.Locked)
                    {
                        picBox_RHD.Image = ellaVia.Properties.Resources.TM_96_RM_L_NEW;
                    }
                    else
                    {
                        picBox_RHD.Image = ellaVia.Properties.Resources.TM_96_RM_R_NEW;
                    }
                    break;
                case Enum.UIType.TravelMate_120DPI:
                    if (RHDLockStatus == LockStatus.UnLocked)
                    {
                        picBox_RHD.Image = ellaVia.Properties.Resources.TM_120_RM_U_NEW;
                    }
                    else if (RHDLockStatus == LockStatus.Locked)
                    {
                        picBox_RHD.Image = ellaVia.Properties.Resources.TM_120_RM_L_NEW;
                    }
                    else
                    {
                        picBox_RHD.Image = ellaVia.Properties.Resources.TM_120_RM_R_NEW;
                    }
                    break;
                case Enum.UIType.Aspire_96DPI:
                    if (RHDLockStatus == LockStatus.UnLocked)
                    {
                        picBox_RHD.Image = ellaVia.Properties.Resources.AS_96_RM_U;
                    }
                    else if (RHDLockStatus == LockStatus.Locked)
                    {
                        picBox_RHD.Image = ellaVia.Properties.Resources.AS_96_RM_L;
                    }
                    else
                    {
                        picBox_RHD.Image = ellaVia.Properties.Resources.AS_96_RM_R;
                    }
                    break;
                case Enum.UIType.Aspire_120DPI:
                    if (RHDLockStatus == LockStatus.UnLocked)
                    {
                        picBox_RHD.Image = ellaVia.Properties.Resources.AS_120_RM_U;
                    }
                    else if (RHDLockStatus == LockStatus.Locked)
                    {
                        picBox_RHD.Image = ellaVia.Properties.Resources.AS_120_RM_L;
                    }
                    else
                    {
                        picBox_RHD.Image = ellaVia.Properties.Resources.AS_120_RM_R;
                    }
                    break;
            }

            // Runs for every UI type and follows the committed status. When this setter is called
            // from a client event, it therefore replaces the user's unapplied RHD choice on
            // screen.
            if (RHDLockStatus == LockStatus.UnLocked)
            {
                radBtn_RHD_Unlock.Checked = true;
            }
            else if (RHDLockStatus == LockStatus.Locked)
            {
                radBtn_RHD_Lock.Checked = true;
            }
            else
            {
                radBtn_RHD_RdOnly.Checked = true;
            }
        }

        /// <summary>
        /// ODD version of `SetRHDDriveIcon`: the same image-by-type-and-status rule and the same
        /// radio reset from the committed `ODDLockStatus`. The Aspire types use the OP images.
        /// </summary>
        private void SetODDDriveIcon(Enum.UIType uiType)
        {
            switch (uiType)
            {
                case Enum.UIType.TravelMate_96DPI:
                    if (ODDLockStatus == LockStatus.UnLocked)
                    {
                        picBox_ODD.Image = ellaVia.Properties.Resources.TM_96_ODD_U_NEW;
                    }
                    else if (ODDLockStatus == LockStatus.Locked)
                    {
                        picBox_ODD.Image = ellaVia.Properties.Resources.TM_96_ODD_L_NEW;
                    }
                    else
                    {
                        picBox_ODD.Image = ellaVia.Properties.Resources.TM_96_ODD_R_NEW;
                    }
                    break;
                case Enum.UIType.TravelMate_120DPI:
                    if (ODDLockStatus == LockStatus.UnLocked)
                    {
                        picBox_ODD.Image = ellaVia.Properties.Resources.TM_120_ODD_U_NEW;
                    }
                    else if (ODDLockStatus == LockStatus.Locked)
                    {
                        picBox_ODD.Image = ellaVia.Properties.Resources.TM_120_ODD_L_NEW;
                    }
                    else
                    {
                        picBox_ODD.Image = ellaVia.Properties.Resources.TM_120_ODD_R_NEW;
                    }
                    break;
                case Enum.UIType.Aspire_96DPI:
                    if (ODDLockStatus == LockStatus.UnLocked)
                    {
                        picBox_ODD.Image = ellaVia.Properties.Resources.AS_96_OP_U;
                    }
                    else if (ODDLockStatus == LockStatus.Locked)
                    {
                        picBox_ODD.Image = ellaVia.Properties.Resources.AS_96_OP_L;
                    }
                    else
                    {
                        picBox_ODD.Image = ellaVia.Properties.Resources.AS_96_OP_R;
                    }
                    break;
                case Enum.UIType.Aspire_120DPI:
                    if (ODDLockStatus == LockStatus.UnLocked)
                    {
                        picBox_ODD.Image = ellaVia.Properties.Resources.AS_120_OP_U;
                    }
                    else if (ODDLockStatus == LockStatus.Locked)
                    {
                        picBox_ODD.Image = ellaVia.Properties.Resources.AS_120_OP_L;
                    }
                    else
                    {
                        picBox_ODD.Image = ellaVia.Properties.Resources.AS_120_OP_R;
                    }
                    break;
            }

            // As with RHD, this radio is reset from the committed status whatever the UI type,
            // including one with no image case above.
            if (ODDLockStatus == LockStatus.UnLocked)
            {
                radBtn_ODD_Unlock.Checked = true;
            }
            else if (ODDLockStatus == LockStatus.Locked)
            {
                radBtn_ODD_Lock.Checked = true;
            }
            else
            {
                radBtn_ODD_RdOnly.Checked = true;
            }
        }
        #endregion
    }
}
