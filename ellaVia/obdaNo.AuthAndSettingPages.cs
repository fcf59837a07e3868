/*
 * Lists the machine's drives for USB authorization, holds the hot key and auto-lock settings page,
 * and runs the form's show and close steps. EnumAllDrives_Win32 rebuilds the device list from
 * drive letters, the exclude array and aryFixedDriveList, and stores each row's state in its Tag.
 * The Auth and Disable buttons and the two selection handlers read and update that Tag. Hot key
 * and auto-lock edits are pushed straight to the connected client through Refresh calls, compared
 * against the last values sent. On show, a window handle or -1 is recorded in the registry; on
 * close, pending changes are applied only after a password check, and an open help window is
 * closed.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Management;
using System.ServiceProcess;
using System.Collections;
using System.Threading;
using Framework.UIComponent;
using Framework.Library;
using obdaNo.Client;
using obdaNo.Serv.Interface;
using Microsoft.Win32;
using NativeAPI = Framework.Utility.NativeAPI;
using Framework.PasswordCenter;
using Framework.PasswordCenter.Dialog;
using Framework.Utility;

namespace ellaVia
{
	public partial class obdaNo : FormEx
	{
        /// <summary>
        /// Static and shared by every form instance; EnumAllDrives_Win32 holds it for the whole
        /// scan and releases it in finally, so two scans cannot interleave their clearing and
        /// refilling of the device list.
        /// </summary>
        private static Mutex mutex = null;
        /// <summary>
        /// Static help process, locked before its main window is closed by obdaNoCloseForm and
        /// obdano_FormClosed, and closed only when bShowHelp is set and its Id is nonzero.
        /// </summary>
        private static System.Diagnostics.Process HelpProcess = new System.Diagnostics.Process();

		/// <summary>
		/// Rebuilds listView_Devices from scratch: each letter A to Z is resolved to a device path,
		/// excluded devices are skipped, and removable drives are kept, as are fixed drives whose
		/// letter lies past the fixed-drive end index. Only letters past the start index are
		/// listed. Drives found in aryFixedDriveList are left out. Each row is marked authorized or
		/// unauthorized from a marker file at the drive root.
		/// </summary>
		private void EnumAllDrives_Win32()
		{
            try
            {
                mutex.WaitOne();
                StringBuilder TargetPath = new StringBuilder(250);
                bool bAuthorized = false;
                this.listView_Devices.Items.Clear();
                // Resets the selection toggle kept by listView_Devices_SelectedIndexChanged,
                // because the rows it referred to have just been removed.
                strCurSelectedDrive = "";

                // Win32 API
                ArrayList Drives = new ArrayList();
                Drives.Clear();

                // Both buttons stay off until a selection handler turns one of them on for a
                // single focused row.
                this.btn_Auth.Enabled = false;
                this.btn_Disable.Enabled = false;

                string strDriveLetter;
                string strPath;
                NativeAPI.DevNotification.DriveType driveType;
                bool block_Fixed_drive = false;

                int FixedDriveStartIndex = 0;
                int FixedDriveEndIndex = 0;

                // Both indexes are compared with the loop index, where 0 is A. For example, with
                // an end index of 3 (D), a fixed drive at E (i = 4) is treated like a removable
                // one.
                FixedDriveStartIndex = instAuthFuncs.iGetFixedDriveStartIndex();
                FixedDriveEndIndex = instAuthFuncs.iGetFixedDriveEndIndex();


                // 65 + i walks the letters A to Z; for example, i = 2 gives "C:".
                for (int i = 0; i < 26; i++)
                {
                    block_Fixed_drive = false;
                    strDriveLetter = (Convert.ToChar(65 + i)).ToString() + ":";
                    // The DOS device path written into TargetPath is what bCheckExcludeDrive
                    // compares with the exclude list; the drive letter itself is not compared.
                    Win32Lib.QueryDosDevice(strDriveLetter, TargetPath, TargetPath.Capacity);

                    // If it is not an identification disk, exclude list.
                    // If it is an identification disk, skip it.
                    if (bCheckExcludeDrive(TargetPath.ToString()))
                    {
                        driveType = Win32Lib.GetDriveType(strDriveLetter + "\\");

                        // Compares the enum names as text, which gives the same result as
                        // comparing the enum values directly.
                        if (driveType.ToString().Equals(NativeAPI.DevNotification.DriveType.Fixed.ToString()))
                        {
                            // Strictly greater, so a fixed drive exactly at the end index is not
                            // included.
                            if (i > FixedDriveEndIndex)
                            {
                                block_Fixed_drive = true;
                            }
                        }

                        if ((driveType.ToString().Equals(NativeAPI.DevNotification.DriveType.Removable.ToString())) || block_Fixed_drive)
                        {
                            // Strictly greater: with a start index of 2, C (i = 2) is skipped and
                            // D (i = 3) is considered.
                            if (i > FixedDriveStartIndex)
                            {
                                Drives.Add(strDriveLetter);
                                // Authorization is read from a marker file at the drive root; if
                                // it is missing, the drive counts as unauthorized without calling
                                // AuthDrive.
                                strPath = strDriveLetter + "\\alririo";
                                if (!System.IO.File.Exists(strPath))
                                    bAuthorized = false;
                                else
                                    bAuthorized = instAuthFuncs.AuthDrive(strPath);

                                // Letters that GetFixedDriveList mapped to IDE or SCSI disks are
                                // never listed, even if they passed every check above; both lists
                                // use the "C:" form, so the match is exact.
                                if (!bCheckIsFixedDrive(strDriveLetter))
                                {
                                    if (bAuthorized)//Authorized
                                    {

                                        Framework.UIComponent.ListViewItem instListItem = new Framework.UIComponent.ListViewItem();
                                        ArrayList array = new ArrayList();

                                        // The first column is the label_RSD text with the letter
                                        // in parentheses, for example "...(E:)"; the second column
                                        // shows the state label.
                                        instListItem.Text = this.label_RSD.Text + "(" + strDriveLetter + ")";
                                        instListItem.SubItems.Add(label_Authorized.Text);
                                        // Tag layout: index 0 is "1" for authorized or "0" for
                                        // unauthorized, and index 1 is the drive letter. The
                                        // button handlers read index 1, and the selection handlers
                                        // test index 0.
                                        array.Add("1");
                                        array.Add(strDriveLetter);
                                        // The item gets its own shallow copy of the list, so the
                                        // button handlers can change index 0 in place without
                                        // touching any other row.
                                        instListItem.Tag = array.Clone();
                                        this.listView_Devices.Items.Add(instListItem);
                                    }
                                    else//Unauthorized                                              
                                    {
                                        Framework.UIComponent.ListViewItem instListItem = new Framework.UIComponent.ListViewItem();
                                        ArrayList array = new ArrayList();

                                        instListItem.Text = this.label_RSD.Text + "(" + strDriveLetter + ")";
                                        instListItem.SubItems.Add(label_Unauthorized.Text);
                                        array.Add("0");
                                        array.Add(strDriveLetter);
                                        instListItem.Tag = array.Clone();
                                        this.listView_Devices.Items.Add(instListItem);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception ends the scan; rows added before the failure stay in the list, and
                // the mutex is still released by finally.
                WriteLog(strLogFileName, "EnumAllDrives_Win32(), " + e.ToString());
            }
            finally
            {
                mutex.ReleaseMutex();
            }
		}
        /// <summary>
        /// Get fixed drive list
        /// </summary>
        private void GetFixedDriveList()
        {
            // Uses two WMI queries. The first collects the Index of every disk drive whose PNP
            // device ID starts with IDE or SCSI. The second walks the partition-to-logical-disk
            // links and keeps the letters that sit on those disks. Letters are appended to
            // aryFixedDriveList without clearing it first. Errors are ignored, so the list keeps
            // whatever was collected before the failure.
            try
            {
                ManagementObjectSearcher query;
                ArrayList aryFixedDiskIndex = new ArrayList();
                foreach (ManagementObject queryObj in new ManagementObjectSearcher("select * from Win32_DiskDrive").Get())
                {
                    if (queryObj["PNPDeviceID"] != null)
                    {
                        String String_PNPDeviceID = queryObj["PNPDeviceID"].ToString();

                        // An index of 0 means a prefix match, so an ID starting with USBSTOR, for
                        // example, is not counted as fixed.
                        if (String_PNPDeviceID.IndexOf("IDE") == 0 || String_PNPDeviceID.IndexOf("SCSI") == 0)
                        {
                            // The index is kept as text so it can be compared with the number
                            // parsed out of the Antecedent string below.
                            aryFixedDiskIndex.Add(queryObj["Index"].ToString());
                        }
                     }
                }

                query = new ManagementObjectSearcher("select * from Win32_LogicalDiskToPartition"); //for partition index with logical drive

                String strAntecedent = "";
                String strDependent = "";
                bool bIsFixedDriveLetter = false;

                foreach (ManagementObject queryObj in query.Get())
                {
                    bIsFixedDriveLetter = false;
                    if (queryObj["Antecedent"] != null)
                    {
                        strAntecedent = queryObj["Antecedent"].ToString();
                        strDependent = queryObj["Dependent"].ToString();

                        // Worked example: Antecedent ...Win32_DiskPartition.DeviceID="Disk #1,
                        // Partition #0" becomes "Disk #1, Partition #0" after the text up to '='
                        // is removed, then "Disk #1 after the text from ',' onward is removed.
                        strAntecedent = strAntecedent.Remove(0, strAntecedent.IndexOf('=')+1);
                        strAntecedent = strAntecedent.Remove(strAntecedent.IndexOf(','));

                        // The disk index is the whole number after '#', so disk 12 is read as 12.
                        string strTmpIndex = strAntecedent.Substring(strAntecedent.IndexOf('#') + 1);

                        // The loop runs over every entry without stopping early; any single match
                        // marks the partition's letter as fixed.
                        for (int i = 0; i < aryFixedDiskIndex.Count; i++)
                        {
                            if (aryFixedDiskIndex[i].ToString().Equals(strTmpIndex))
                            {
                                bIsFixedDriveLetter = true;
                            }
                        }

                        if (bIsFixedDriveLetter)
                        {
                            // Dependent ...Win32_LogicalDisk.DeviceID="C:" becomes "C:" after the
                            // cut and C: after the quotes are trimmed. This is the same form as
                            // strDriveLetter in EnumAllDrives_Win32.
                            strDependent = strDependent.Remove(0, strDependent.IndexOf('=')+1);
                            strDependent = strDependent.Trim('"');
                            this.aryFixedDriveList.Add(strDependent);
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Check is fixed drive or not
        /// </summary>
        /// <param name="strDriveLetter">input drive letter</param>
        /// <returns>true - fixed drive, false - not fixed drive</returns>
        private bool bCheckIsFixedDrive(string strDriveLetter)
        {
            // A linear, case-sensitive search; a null list, like an empty one, means no drive is
            // treated as fixed.
            if (this.aryFixedDriveList != null)
            {
                for (int i = 0; i < this.aryFixedDriveList.Count; i++)
                {
                    if (this.aryFixedDriveList[i].Equals(strDriveLetter))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Checking the input string, is it an excluded device or not.
        /// true - not an excluded device.
        /// false - it is an excluded device.
        /// </summary>
        /// <param name="strCurDeviceName">input device name</param>
        /// <returns></returns>
        private bool bCheckExcludeDrive(string strCurDeviceName)
        {
            // Each entry is compared without regard to case; a null array or an empty one lets
            // every device through.
            if (strAryExcluDrive != null)
            {
                for (int i = 0; i < strAryExcluDrive.Length; i++)
                {
                    if (strCurDeviceName.ToLower().Equals(strAryExcluDrive[i].ToLower()))
                        return false;
                }

                return true;
            }
            else
                return true;
        }
        /// <summary>
        /// Asks the connected client to create the authorization data for the focused row's drive
        /// letter, then flips that row to authorized. If nothing is focused or the call throws, the
        /// exception is swallowed and the row and buttons stay as they were.
        /// </summary>
        private void btn_Auth_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Auth command have to transfer to C/S Model
                if (client != null && client.IsConnected)
                {
                    // The client call comes first, so a call that throws leaves the displayed
                    // state untouched.
                    client.CreateAuthFile(((ArrayList)this.listView_Devices.FocusedItem.Tag)[1].ToString());
                    this.listView_Devices.FocusedItem.SubItems[1].Text = label_Authorized.Text;
                    this.btn_Auth.Enabled = false;
                    this.btn_Disable.Enabled = true;
                    ((ArrayList)this.listView_Devices.FocusedItem.Tag)[0] = 1;
                }
            }
            catch{}
        }

        /// <summary>
        /// Mirror of btn_Auth_Click: the client removes the authorization data for the focused
        /// drive letter, and only then are the row, the buttons and Tag index 0 switched to
        /// unauthorized.
        /// </summary>
        private void btn_Disable_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (client != null && client.IsConnected)
                {
                    client.RemoveAuthData(((ArrayList)this.listView_Devices.FocusedItem.Tag)[1].ToString());
                    this.btn_Auth.Enabled = true;
                    this.btn_Disable.Enabled = false;
                    this.listView_Devices.FocusedItem.SubItems[1].Text = label_Unauthorized.Text;
                    ((ArrayList)this.listView_Devices.FocusedItem.Tag)[0] = 0;
                }
            }
            catch { }
        }

        /// <summary>
        /// Enables exactly one button for a single focused row, and only while the client reports
        /// the USB lock as on. Tag index 0 decides which one: "0" turns on Auth, anything else
        /// turns on Disable. An exception, such as no focused item, leaves both buttons off.
        /// </summary>
        private void listView_DevList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                ArrayList array = new ArrayList();
                this.btn_Auth.Enabled = false;
                this.btn_Disable.Enabled = false;

                // Both buttons were just turned off, so with the USB lock off neither Auth nor
                // Disable can be used.
                if (LockStatus.On == client.GetDevLockStatus(DeviceType.USB))
                {
                    // If it is multiple only, do nothing.
                    if (!(this.listView_Devices.SelectedItems.Count > 1))
                    {
                        array = (ArrayList)this.listView_Devices.FocusedItem.Tag;
                        if (array[0].ToString().Equals("0"))
                        {
                            this.btn_Auth.Enabled = true;
                        }
                        else
                        {
                            this.btn_Disable.Enabled = true;
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Loads the hot key text, the auto-lock minutes and the auto-lock state from the plugin's
        /// registry key. If the key is missing, the controls are left untouched. strHotkeyOrig is
        /// set only when a hot key value exists, so otherwise it keeps its previous restore text.
        /// </summary>
        private void InitSettingPage()
        {
            //AutoLock Reg

            RegistryKey baseKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", false);
            if (baseKey != null)
            {
                if (baseKey.GetValue("HotKeyValue") == null)
                { this.txtBox_ShortCut.Text = ""; }
                else
                {
                    this.txtBox_ShortCut.Text = baseKey.GetValue("HotKeyValue").ToString();
                    strHotkeyOrig = this.txtBox_ShortCut.Text;
                }

                // A missing value and a value below 1 both end up as one minute; for example, a
                // stored "0" is shown as 1.
                if (baseKey.GetValue("AutoLockTime") != null)
                { strAutoLockMins = baseKey.GetValue("AutoLockTime").ToString(); }
                else
                {
                    strAutoLockMins = "1";
                }

                if (Convert.ToInt32(strAutoLockMins) < 1)
                {
                    strAutoLockMins = "1";
                }

                this.AutoLockTime.Value = Convert.ToInt32(strAutoLockMins);
                

                if (baseKey.GetValue("AutoLockState") != null)
                {
                    // Only the text "true", in any letter case, turns the box on; any other stored
                    // text turns it off.
                    if (baseKey.GetValue("AutoLockState").ToString().ToLower().Equals("true"))
                    {
                        this.chkBox_AutoLock.Checked = true;
                    }
                    else
                    {
                        this.chkBox_AutoLock.Checked = false;
                    }
                }
                else
                {
                    this.chkBox_AutoLock.Checked = false;
                }
                baseKey.Close();
            }

        }

        /// <summary>
        /// Focusing the box pushes the current auto-lock status and time to the client first.
        /// </summary>
        private void txtBox_ShortCut_Enter(object sender, System.EventArgs e)
        {
            ExpressSettingChange();
        }

        /// <summary>
        /// Every key press arms a new capture and saves the current text, so a refused combination
        /// on KeyUp can put it back.
        /// </summary>
        private void txtBox_ShortCut_KeyDown(object sender, KeyEventArgs e)
        {
            bSetNewHotKey = true;
            strHotkeyOrig = this.txtBox_ShortCut.Text;
        }

        /// <summary>
        /// Builds a hot key from the released key. Only a letter A to Z pressed with Ctrl and Alt
        /// and without Shift is accepted, giving modifiers 2 + 1 = 3 and text such as "Ctrl + Alt +
        /// K". Delete or Backspace clears the box, and any other non-letter key clears it too. The
        /// code, modifiers and text are sent to the client only when the code or modifiers differ
        /// from the last values sent.
        /// </summary>
        private void txtBox_ShortCut_KeyUp(object sender, KeyEventArgs e)
        {
            char[] splitter = ", ".ToCharArray();
            string[] splitArray;
            string hotkeytext = "";

            // Cleared on every KeyUp, so a cleared box leaves code and modifiers at 0 and the
            // change check below sends zeros; a refused combination puts back the last ones sent.
            HotKeyData = 0;
            HotKeyModifiers = 0;

            //if press 'ENTER', do nothing
            if (e.KeyValue != 13)
            {
                //if press 'DELETE' or 'BACKSPACE', clear text
                if (e.KeyValue == 46 | e.KeyValue == 8)
                {
                    this.txtBox_ShortCut.Text = "";
                    strHotkeyOrig = "";
                }//end if DELETE || BACKSPACE 
                else
                {
                    if (bSetNewHotKey == true)
                    {
                        // KeyData text such as "K, Control, Alt" split on comma and space gives K,
                        // "", Control, "", Alt, so index 0 is the key name.
                        splitArray = e.KeyData.ToString().Split(splitter);
                        hotkeytext = null;

                        if (e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z)
                        {
                            HotKeyModifiers = 0;
                            //if press combined key
                            if (e.Control == true && e.Alt == true && e.Shift == false)
                            {
                                if (e.Control == true)
                                {
                                    HotKeyModifiers = 2;//MOD_CONTROL
                                    if (hotkeytext == null)
                                        hotkeytext = "Ctrl";
                                }
                                if (e.Alt == true)
                                {
                                    HotKeyModifiers = HotKeyModifiers + 1;//MOD_ALT
                                    if (hotkeytext == null)
                                        hotkeytext = "Alt";
                                    else
                                        hotkeytext = hotkeytext + " + Alt";
                                }
                                if (e.Shift == true)
                                {
                                    HotKeyModifiers = HotKeyModifiers + 4;//MOD_SHIFT
                                    if (hotkeytext == null)
                                        hotkeytext = "Shift";
                                    else
                                        hotkeytext = hotkeytext + " + Shift";
                                }
                                // Map type 2 turns a virtual key into its character value; 33 to
                                // 126 covers printable ASCII without space. For example, Keys.K
                                // (75) maps to 75, shown as "K". Otherwise the key name from
                                // KeyData is used.
                                uint mappedChar = Win32Lib.MapVirtualKey((uint)e.KeyCode, 2);
                                if (mappedChar >= 33 && mappedChar <= 126)
                                {
                                    //use virtual key code

                                    String strVal = Convert.ToChar(mappedChar).ToString();
                                    hotkeytext = hotkeytext + " + " + strVal;
                                }
                                else
                                {
                                    if (splitArray.Length > 1)
                                    {
                                        if (splitArray[0].Length > 0)
                                        {
                                            hotkeytext = hotkeytext + " + " + splitArray[0];
                                        }
                                    }
                                    else
                                    {
                                        hotkeytext = splitArray[0];
                                    }
                                }


                                // The stored code is the virtual key, not the mapped character;
                                // for example, 75 for K.
                                HotKeyData = (int)e.KeyCode;
                                this.txtBox_ShortCut.Text = hotkeytext;
                                bSetNewHotKey = false;
                                // The accepted text becomes the new restore point for the next
                                // refused combination.
                                strHotkeyOrig = this.txtBox_ShortCut.Text;
                            }
                            else
                            {
                                // An unaccepted combination restores the last accepted text
                                // instead of showing the raw keys, and sends nothing.
                                if (this.txtBox_ShortCut.Text != null)
                                    this.txtBox_ShortCut.Text = strHotkeyOrig;
                                // Taking the last sent values makes the comparison below find no
                                // difference.
                                HotKeyData = Convert.ToInt32(strTmpHotKeyData);
                                HotKeyModifiers = Convert.ToInt32(strTmpHotKeyModifiers);
                            }
                        }
                        else
                        {
                            // A key outside A to Z clears the box and keeps code and modifiers at
                            // 0, so zeros are sent if the last values sent were not already zero.
                            this.txtBox_ShortCut.Text = "";
                            strHotkeyOrig = "";
                        }
                    }// Endof if(bSetNewHotKey == true)
                }

                // The last sent values are kept as text, and strTmpHotKeyData and
                // strTmpHotKeyModifiers must not be null here. Both are updated before sending, so
                // the same combination is not sent twice.
                if (!strTmpHotKeyData.Equals(HotKeyData.ToString()) || !strTmpHotKeyModifiers.Equals(HotKeyModifiers.ToString()))
                {
                    strTmpHotKeyData = HotKeyData.ToString();
                    strTmpHotKeyModifiers = HotKeyModifiers.ToString();

                    client.Refresh(RefreshType.HotKeyValue, this.HotKeyData.ToString());
                    client.Refresh(RefreshType.HotKeyModifiers, this.HotKeyModifiers.ToString());
                    client.Refresh(RefreshType.HotKeyText, this.txtBox_ShortCut.Text);
                }
            }

            // Moving focus to a label stops the box from receiving more keystrokes after each
            // capture.
            this.label_Desp_ShortCut_Desp2.Focus();
        }

        private bool CheckIsValidKey(string InputKeyData)
        {
            if (InputKeyData != null && InputKeyData.Length != 0)
            {
                string[] strKey = (InputKeyData).Split(new char[] { ',' });
            }
            return true;
        }

        /// <summary>
        /// Calls CallAutoLockProcess, then sends the checkbox state and the time. The time comes
        /// from iCurrentAutoLockTime, the last value stored by AutoLockTime_ValueChanged, not read
        /// from the control.
        /// </summary>
        public void ExpressSettingChange()
        {
            SettingPageFunctions.CallAutoLockProcess();

            if (this.chkBox_AutoLock.Checked)
            {
                client.Refresh(RefreshType.AutoLockStatus, "true");
            }
            else
            {
                client.Refresh(RefreshType.AutoLockStatus, "false");
            }

            client.Refresh(RefreshType.AutoLockTime, iCurrentAutoLockTime.ToString());
        }
        /// <summary>
        /// Acts only for an administrator: sends the new status together with the spinner's current
        /// value, and enables the spinner only while auto-lock is checked.
        /// </summary>
        private void chkBox_AutoLock_CheckedChanged(object sender, System.EventArgs e)
        {
            if(ISAdminUser)
            {
                SettingPageFunctions.CallAutoLockProcess();

                if (this.chkBox_AutoLock.Checked)
                {
                    client.Refresh(RefreshType.AutoLockStatus, "true");
                    client.Refresh(RefreshType.AutoLockTime, this.AutoLockTime.Value.ToString());
                    AutoLockTime.Enabled = true;
                }
                else
                {
                    client.Refresh(RefreshType.AutoLockStatus, "false");
                    client.Refresh(RefreshType.AutoLockTime, this.AutoLockTime.Value.ToString());
                    AutoLockTime.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Entering the checkbox resends the current auto-lock settings, the same as entering the
        /// hot key box.
        /// </summary>
        private void chkBox_AutoLock_Enter(object sender, System.EventArgs e)
        {
            ExpressSettingChange();
        }

        /// <summary>
        /// Caches the new value for ExpressSettingChange and sends it to the client at once.
        /// </summary>
        private void AutoLockTime_ValueChanged(object sender, System.EventArgs e)
        {
            SettingPageFunctions.CallAutoLockProcess();

            iCurrentAutoLockTime = Convert.ToInt32(this.AutoLockTime.Value);
            client.Refresh(RefreshType.AutoLockTime, iCurrentAutoLockTime.ToString());
        }

        /// <summary>
        /// Same button logic as listView_DevList_SelectedIndexChanged, plus a toggle keyed on the
        /// focused item's text form. A first event for a row remembers it; the next event for the
        /// same row turns both buttons off and forgets it; the one after that enables a button
        /// again.
        /// </summary>
        private void listView_Devices_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                ArrayList array = new ArrayList();
                this.btn_Auth.Enabled = false;
                this.btn_Disable.Enabled = false;

                if (LockStatus.On == client.GetDevLockStatus(DeviceType.USB))
                {
                    if (!(this.listView_Devices.SelectedItems.Count > 1))
                    {
                        array = (ArrayList)this.listView_Devices.FocusedItem.Tag;
                        if (array[0].ToString().Equals("0"))
                        {
                            this.btn_Auth.Enabled = true;
                        }
                        else
                        {
                            this.btn_Disable.Enabled = true;
                        }

                        // Example: focusing the D row stores it; another event with D still
                        // focused turns both buttons off and resets strCurSelectedDrive to "".
                        if (!strCurSelectedDrive.Equals(listView_Devices.Items[listView_Devices.FocusedItem.Index].ToString()))
                        {
                            strCurSelectedDrive = this.listView_Devices.Items[this.listView_Devices.FocusedItem.Index].ToString();
                        }
                        else
                        {
                            this.btn_Auth.Enabled = false;
                            this.btn_Disable.Enabled = false;
                            strCurSelectedDrive = "";
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Places the window for multi-screen setups, then checks two conditions: the user must be
        /// an administrator and a password must exist. If either check fails, -1 is written as the
        /// handle and the form is disposed. Otherwise the window handle is recorded.
        /// </summary>
        private void obdaNo_Shown(object sender, System.EventArgs e)
        {
            // For multi screen
            this.Location = Framework.Utility.eAPHelper.GetApStartPosition(this.Size);

            // Non-administrators get a zero-size window and the form is disposed; they cannot write
            // HKLM, so RecordHandleValue leaves the stored handle as it is.
            if (!ISAdminUser)
            {
                this.Size = new Size(0, 0);

                WriteLog(strLogFileName, "Not administrator user");
                // MainUIHandle holds -1 whenever no usable window exists, so a reader can tell
                // that the UI is not open; this window never recorded a handle there.
                RecordHandleValue("-1");
                base.Dispose();
            }
            else
            {
                WriteLog(strLogFileName, "Administrator user");
                RecordHandleValue(base.Handle.ToString());
                WriteLog(strLogFileName, "Record Handle value");
            }

            // The result only selects the log message; whatever mutex the call leaves in
            // passwdMutex is closed and cleared just below.
            bool bPwdDlgNotRunning = !PasswordFunctions.isChangePasswordRunning(ref passwdMutex);
            if (bPwdDlgNotRunning)
            {
                WriteLog(strLogFileName, "CheckPassword dialog not existed");
            }
            else
            {
                WriteLog(strLogFileName, "CheckPassword dialog existed");
            }

            // close the Mutex to release the handle of change password mutex
            if (passwdMutex != null) passwdMutex.Close();
            passwdMutex = null;

            // This check runs even after a non-administrator's form has been disposed above, so
            // both failure paths can log and dispose.
            if (!instFuncs.PasswordExisted())
            {
                WriteLog(strLogFileName, "obdaNo_Shown(), Password not existed");
                RecordHandleValue("-1");
                base.Dispose();
            }
            else
            {
                WriteLog(strLogFileName, "Password is existed");
            }  

            WriteLog(strLogFileName, "Start to show obdaNo UI");
        }

        /// <summary>
        /// Writes the given text as MainUIHandle under the plugin key in the 64-bit registry view,
        /// creating the key under the framework key if it does not exist yet. Nothing is written
        /// for a non-administrator.
        /// </summary>
        private void RecordHandleValue(string handleValue)
        {
            // A user who is not an administrator cannot write HKLM.
            if (!ISAdminUser)
                return;

            Framework.Utility.Registry instRegistryCtrl = new Framework.Utility.Registry();

            RegistryKey baseKey = instRegistryCtrl.OpenSubKey(Framework.Library.Enum.RegistryRoot.HKLM64OnX64,
                                                              "SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo",
                                                              true);
            if (null == baseKey)
            {
                RegistryKey rootKey = instRegistryCtrl.OpenSubKey(Framework.Library.Enum.RegistryRoot.HKLM64OnX64,
                                                      "SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\",
                                                      true);
                baseKey = rootKey.CreateSubKey("Plugins\\obdaNo");
                rootKey.Close();
            }

            // Stored as text: either the handle in decimal or "-1".
            baseKey.SetValue("MainUIHandle", handleValue);
            WriteLog(strLogFileName, "RecordHandleValue" + handleValue);
            baseKey.Close();           
        }

        /// <summary>
        /// Opens the change-password dialog modally; the page waits until it is closed.
        /// </summary>
        private void btn_SetPWD_Click(object sender, System.EventArgs e)
        {
            WriteLog(strLogFileName, "Change Password");
            ChangePasswordDialog Dlg = new ChangePasswordDialog(false);
            Dlg.ShowDialog();
        }

        /// <summary>
        /// Runs obdaNoCloseForm, so the apply and password dialogs can appear before the window
        /// goes away.
        /// </summary>
        private void obdaNo_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            this.obdaNoCloseForm();
        }

        /// <summary>
        /// Read the data from registry to decide showing log on / off
        /// </summary>
        private void bCheckLogState()
        {
            try
            {
                RegistryKey baseKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\alririo\\Empowering Technology 3.0\\log\\obdaNo", false);

                if (Convert.ToInt32(baseKey.GetValue("UI").ToString()) == 1)
                {
                    this.bShowLog = true;

                    // Check path is created
                    if (!Directory.Exists(this.strLogDir))
                    {
                        Directory.CreateDirectory(this.strLogDir);
                    }
                }
                else
                {
                    this.bShowLog = false;
                }
                baseKey.Close();
            }
            catch
            {
                this.bShowLog = false;
            }
        }

        /// <summary>
        /// Appends one line, the local time followed by the message, to the file named by the
        /// argument, creating the file if needed. It does nothing unless bShowLog is set, and any
        /// I/O error is ignored.
        /// </summary>
        public void WriteLog(string strLogFileName, string strLog)
        {
            try
            {
                if (this.bShowLog)
                {

                    DateTime d = DateTime.Now;

                    StreamWriter mWriter;
                    if (System.IO.File.Exists(strLogFileName))
                    {
                        mWriter = System.IO.File.AppendText(strLogFileName);
                        mWriter.WriteLine(d.ToString() + " " + strLog);
                        mWriter.Close();
                    }
                    else
                    {
                        mWriter = System.IO.File.CreateText(strLogFileName);
                        mWriter.WriteLine(d.ToString() + " " + strLog);
                        mWriter.Close();
                    }
                }
            }
            catch
            {
            }
        }  

        private void obdaNo_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Prompts only when Apply is enabled. OK in the apply dialog leads to a password check,
        /// and ApplyAction runs only if that check returns OK. Cancel, or any other result, drops
        /// the changes. An open help window is closed afterwards in every case.
        /// </summary>
        public void obdaNoCloseForm()
        {
            bool bCanDoApplyChange = false;
            if (this.btn_Apply.Enabled)
            {
                WriteLog(strLogFileName, "this.btn_Apply.Enabled == true");

                ApplyChange_Dlg instApplyDialog = new ApplyChange_Dlg();
                DialogResult result = instApplyDialog.ShowDialog(this);

                switch (result)
                {
                    case DialogResult.OK:
                        WriteLog(strLogFileName, "Want to apply change");
                        int iCheckPasswordCount = 0;

                        // If the change-password dialog is already running, the password check is
                        // skipped and bCanDoApplyChange stays false, so nothing is applied.
                        if (!PasswordFunctions.isChangePasswordRunning(ref passwdMutex))
                        {
                            CheckPassword instCheckPasswordDialog = new CheckPassword();

                            instCheckPasswordDialog.Icon = new Icon(Framework.Library.Helper.BaseFolder + "//obdaNo//obdaNo.ico");

                            DialogResult dlgReslt = instCheckPasswordDialog.ShowDialog(this);

                            // A result other than OK or Cancel leaves bCanDoApplyChange false.
                            switch (dlgReslt)
                            {
                                case DialogResult.OK:
                                    WriteLog(strLogFileName, "Check password success");
                                    bCanDoApplyChange = true;
                                    this.Refresh();
                                    break;
                                case DialogResult.Cancel:
                                    WriteLog(strLogFileName, "Check password fail");
                                    bCanDoApplyChange = false;
                                    break;
                            }
                        }

                        // close the Mutex to release the handle of change password mutex
                        if (passwdMutex != null) passwdMutex.Close();
                        passwdMutex = null;

                        break;
                    case DialogResult.Cancel :
                        WriteLog(strLogFileName, "User cancel apply change action");
                        bCanDoApplyChange = false;
                        break;
                }

                if (bCanDoApplyChange)
                {
                    WriteLog(strLogFileName, "Apply change action");
                    ApplyAction();
                }
            }

            if (this.bShowHelp)
            {				
                // The lock serializes access to the static help process with obdano_FormClosed.
                lock(HelpProcess)
                {
                    if( HelpProcess.Id != 0 )
                    {
                        HelpProcess.CloseMainWindow();
                    }
                }
            }        
        }

        /// <summary>
        /// Each time the form becomes visible, reads BaseFolder from the registry and reloads the
        /// window icon from that folder; any failure keeps the current icon.
        /// </summary>
        private void obdaNo_VisibleChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (Visible)
                {
                    string strPRPath = "";
                    RegistryKey rKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Alririo\\Empowering Technology 3.0\\Framework", false);
                    strPRPath = rKey.GetValue("BaseFolder").ToString();
                    rKey.Close();
                    this.Icon = new Icon(strPRPath + "\\obdaNo\\Image\\obdaNo.ico");
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Closes the help window on close, the same step obdaNoCloseForm performs at its end.
        /// </summary>
        private void obdano_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e )
        {
            if( this.bShowHelp )
            {
                lock(HelpProcess)
                {
                    if( HelpProcess.Id != 0 )
                    {
                        HelpProcess.CloseMainWindow();
                    }
                }
            }
        }

        /// <summary>
        /// Creates the plugin key under the framework key, or opens it if it already exists, using
        /// the HKLM root rather than the 64-bit view used by RecordHandleValue. Any error is
        /// logged.
        /// </summary>
        private void createObdanoRegKeyRoot()
        {
            try
            {
                Framework.Utility.Registry instRegistryCtrl = new Framework.Utility.Registry();

                RegistryKey keyRoot = instRegistryCtrl.OpenSubKey(Framework.Library.Enum.RegistryRoot.HKLM,
                                                                  "SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\",
                                                                  true);
                keyRoot.CreateSubKey("Plugins\\obdaNo");
                keyRoot.Close();
            }
            catch (Exception e)
            {
                WriteLog(strLogFileName, "createObdanoRegKeyRoot(), " + e.ToString());
            }
        }

        /// <summary>
        /// Stores the given text as PwdDlgCaption under the plugin key; if the key cannot be opened
        /// or written, the error is only logged.
        /// </summary>
        private void SetPwdDlgCaptionToReg(string caption)
        {
            try
            {
                Framework.Utility.Registry instRegistryCtrl = new Framework.Utility.Registry();

                RegistryKey keyRoot = instRegistryCtrl.OpenSubKey(Framework.Library.Enum.RegistryRoot.HKLM,
                                                                  "SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo",
                                                                  true);
                keyRoot.SetValue("PwdDlgCaption", caption);
                keyRoot.Close();
            }
            catch (Exception e)
            {
                WriteLog(strLogFileName, "SetPwdDlgCaptionToReg(), " + e.ToString());
            }
        }

        // if an exception is produced while the wizard is running,
        // Disposed event should close the event mutex handle not closed normally with error
        private void CleanMutex_Disposed(object sender, System.EventArgs e)
        {
            // Setting the field to null after closing lets the other cleanup paths skip a second
            // close.
            if (passwdMutex != null)
            {
                passwdMutex.Close();
                passwdMutex = null;
            }

            // Writes -1 so the registry does not keep the handle of a disposed window; for a
            // non-administrator, RecordHandleValue writes nothing.
            this.RecordHandleValue("-1");
        }

        // check if user close form manually with window button, not normal form close procedure
        private void CleanMutex_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Unlike CleanMutex_Disposed, this only releases the mutex and leaves MainUIHandle as
            // it is.
            if (passwdMutex != null)
            {
                passwdMutex.Close();
                passwdMutex = null;
            }
        }

        private void DevicePage_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        private void obdaNo_Load(object sender, System.EventArgs e)
        {

        }

    }
}
