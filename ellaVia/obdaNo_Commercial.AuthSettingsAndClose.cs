/*
 * Backs the device, settings and closing parts of an admin form that marks removable drives as
 * authorized or not. EnumAllDrives_Win32 walks drive letters A to Z and filters them by several
 * tests: an exclusion list, the drive type, fixed-drive index bounds, and the IDE/SCSI list that
 * GetFixedDriveList builds from WMI. It then fills listView_Devices with one item per drive, and
 * each item's Tag holds the drive's status and letter. The selection handlers and the Auth and
 * Disable buttons read that Tag and send the drive letter to the connected service client. The
 * settings handlers read hotkey and auto-lock values from HKLM and push each change to the service
 * through client.Refresh, while the show and close handlers check admin rights, the password file
 * and pending changes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Management;

using Framework.UIComponent;
using Framework.Utility;

using Microsoft.Win32;

using obdaNo.Client;

using obdaNo.Serv.Interface;
using Framework.Library;
using Framework.PasswordCenter;
using Framework.PasswordCenter.Dialog;


namespace ellaVia
{
    public partial class obdaNo_Commercial: Framework.UIComponent.ComForm
    {
        /// <summary>
        /// Rebuilds the device list from scratch. An exception is logged and stops the scan where
        /// it was, and any items already added stay in the list.
        /// </summary>
        private void EnumAllDrives_Win32()
        {
            try
            {
                // The mutex keeps the list clear and refill in one piece. It is released in the
                // finally below, on any exception too.
                mutex.WaitOne();
                
                StringBuilder DevicePath = new StringBuilder(250);
                bool bAuthorized = false;

                // The list, the remembered selection and both buttons are reset first, so no
                // button can act on an item from the previous scan.
                listView_Devices.Items.Clear();

                strCurSelectedDrive = "";
                ArrayList aryAllRemoveDrives = new ArrayList();
                aryAllRemoveDrives.Clear();
                btn_Auth.Enabled = false;
                btn_Disable.Enabled = false;

                string DriveLetter, DevicefileName;
				NativeAPI.DevNotification.DriveType driveType;
            
                bool bIsFixedDrive = false;
                int nFixedDriveStart=0;
                int nFixedDriveEnd=0;
                // These index bounds come from instAuthFuncs and are counted like i below, where 0
                // is A. A drive is listed only when its index is above the start bound, and a
                // fixed drive must also be above the end bound.
                nFixedDriveStart = instAuthFuncs.iGetFixedDriveStartIndex();
                nFixedDriveEnd = instAuthFuncs.iGetFixedDriveEndIndex();
                for (int i = 0; i < 26; i++)
                {
                    bIsFixedDrive = false;
                    // 65 is 'A', so i = 4 gives "E:", the same form that QueryDosDevice takes and
                    // that the fixed-drive list holds.
                    DriveLetter = (Convert.ToChar(65 + i)).ToString() + ":";
                    // Fills DevicePath with the device name behind the letter. bCheckExcludeDrive
                    // returns true when that name is not in strAryExcluDrive, so true means the
                    // drive is kept.
                    Win32Lib.QueryDosDevice(DriveLetter, DevicePath, 250);
                    if (this.bCheckExcludeDrive(DevicePath.ToString()))
                    {
                        driveType = Win32Lib.GetDriveType(DriveLetter + "\\");
                        // Compares enum names as text, so only drive types named Fixed or
                        // Removable can pass the next test.
                        if (driveType.ToString().Equals("Fixed"))
                        {
                            if (i > nFixedDriveEnd)
                            {
                                bIsFixedDrive = true;                                
                            }
                        }                        
                        if (driveType.ToString().Equals("Removable") || bIsFixedDrive == true)
                        {
                            //The driver letter bigger than label fixed driver
                            if (i > nFixedDriveStart)
                            {
                                aryAllRemoveDrives.Add(DriveLetter);
                                // A drive counts as authorized only when the marker file exists at
                                // its root and instAuthFuncs.AuthDrive accepts it. If the file is
                                // missing, the drive is unauthorized and AuthDrive is not called.
                                DevicefileName = DriveLetter + "\\alririo";
                                if (!File.Exists(DevicefileName))
                                {
                                    bAuthorized = false;
                                }
                                else
                                {
                                    bAuthorized = instAuthFuncs.AuthDrive(DevicefileName);
                                }
                                // Drives backed by an IDE or SCSI disk, as found by
                                // GetFixedDriveList, are left out even when they pass every test
                                // above. If that list is empty, nothing is left out here.
                                if (!bCheckIsFixedDrive(DriveLetter))
                                {
                                    if (bAuthorized)
                                    {
                                        Framework.UIComponent.ListViewItem AuthDev_item = new Framework.UIComponent.ListViewItem();
                                        ArrayList aryAuthDevTag = new ArrayList();
                                        AuthDev_item.Text = this.label_RSD.Text + "(" + DriveLetter + ")";
                                        AuthDev_item.SubItems.Add(this.label_Authorized.Text);
                                        // Each item's Tag has the same layout: index 0 is the
                                        // status ("1" authorized, "0" not) and index 1 is the
                                        // drive letter, such as "E:". The button handlers send
                                        // index 1 to the service, and the selection handlers read
                                        // index 0.
                                        aryAuthDevTag.Add("1");
                                        aryAuthDevTag.Add(DriveLetter);
                                        // Clone gives the item its own ArrayList, so writing one
                                        // row's status later touches no other list.
                                        AuthDev_item.Tag = aryAuthDevTag.Clone();
                                        this.listView_Devices.Items.Add(AuthDev_item);
                                    }
                                    else
                                    {
                                        Framework.UIComponent.ListViewItem UnAuthDev_item = new Framework.UIComponent.ListViewItem();
                                        ArrayList aryUnAuthDevTag = new ArrayList();
                                        UnAuthDev_item.Text = this.label_RSD.Text + "(" + DriveLetter + ")";
                                        UnAuthDev_item.SubItems.Add(this.label_Unauthorized.Text);
                                        aryUnAuthDevTag.Add("0");
                                        aryUnAuthDevTag.Add(DriveLetter);
                                        UnAuthDev_item.Tag = aryUnAuthDevTag.Clone();
                                        this.listView_Devices.Items.Add(UnAuthDev_item);
                                    }
                                }
                            }
                        }
                    }
                    

                }
            }
            catch (Exception exp)
            {
                // The error is only logged, so the caller cannot tell a partial list from a full
                // one.
                WriteLog(strLogFileName, "EnumAllDrives_Win32(), " + exp.ToString());
            }
            finally
            {
                mutex.ReleaseMutex();
            }
            
        }


        /// <summary>
        /// Adds to aryFixedDriveList the letters of logical disks whose partitions lie on a disk
        /// with a PNPDeviceID starting with IDE or SCSI. It joins two WMI queries by disk index.
        /// The list is not cleared first, so repeated calls append the same letters again, which
        /// bCheckIsFixedDrive tolerates. Any failure is swallowed, and whatever was added so far is
        /// kept.
        /// </summary>
        void GetFixedDriveList()
        {
            try
            {
                WqlObjectQuery oquery1 = new WqlObjectQuery("select * from Win32_DiskDrive");
                ManagementObjectSearcher osearcher1 = new ManagementObjectSearcher(oquery1);
                string pnpDeviceId = ""; //PNPDeviceID

                ArrayList indexList = new ArrayList();
                indexList.Clear();
                foreach (ManagementObject diskDrive in osearcher1.Get())
                {

                    //GET PNP Device ID

                    if (diskDrive["PNPDeviceID"] != null)
                    {
                        pnpDeviceId = diskDrive["PNPDeviceID"].ToString();
                        // IndexOf == 0 means the ID starts with that text. IDs with any other
                        // prefix are not recorded.
                        if ((pnpDeviceId.IndexOf("IDE") == 0 || pnpDeviceId.IndexOf("SCSI") == 0))
                        {
                            // The index is stored as a string so that it can be compared with the
                            // number taken from the partition reference below.
                            indexList.Add(diskDrive["Index"].ToString());
                        }
                    }

                }

                WqlObjectQuery oquery2 = new WqlObjectQuery("select * from Win32_LogicalDiskToPartition");
                ManagementObjectSearcher osearcher2 = new ManagementObjectSearcher(oquery2);

                string antecedent = ""; //Antecedent
                string dependent = "";//Dependent

                bool bIsIDEorSCSIdrive = false;
                foreach (ManagementObject partition in osearcher2.Get())
                {
                    bIsIDEorSCSIdrive = false;
                    //Get Antecedent property info   
                    if (partition["Antecedent"] != null)
                    {
                        antecedent = partition["Antecedent"].ToString();
                        dependent = partition["Dependent"].ToString();
                        // The Antecedent is a WMI object path ending in DeviceID="Disk #1,
                        // Partition #0". Cutting through the first '=' and then from the first ','
                        // leaves "Disk #1 with its leading quote.
                        antecedent = antecedent.Remove(0, antecedent.IndexOf('=') + 1);
                        antecedent = antecedent.Remove(antecedent.IndexOf(','));
                        // The disk index is the whole number after '#', so "Disk #1" gives "1"
                        // and "Disk #12" gives "12".
                        string diskIndex = antecedent.Substring(antecedent.IndexOf('#') + 1);


                        // A plain linear search is used, since indexList holds at most one entry
                        // per disk.
                        for (int i = 0; i < indexList.Count; i++)
                        {
                            if (indexList[i].ToString().Equals(diskIndex))
                            {
                                bIsIDEorSCSIdrive = true;
                            }
                        }

                        if (bIsIDEorSCSIdrive)//Not ALL, only for IDE and SCSI drive
                        {
                            // The Dependent ends in DeviceID="C:". Dropping everything through '='
                            // and trimming the quotes leaves C:, the same form that
                            // EnumAllDrives_Win32 builds.
                            dependent = dependent.Remove(0, dependent.IndexOf('=') + 1);
                            dependent = dependent.Trim('\"');
                            // One disk with two partitions adds two letters, for example "C:" and
                            // "D:".
                            aryFixedDriveList.Add(dependent);
                        }
                    }
                }//end of foreach

            }
            catch
            {
            }
            
        }
        /// <summary>
        /// Matches a letter such as "C:" exactly, case-sensitively, against the list. A null or
        /// empty list marks nothing as fixed.
        /// </summary>
        bool bCheckIsFixedDrive(string strDriveLetter)
        {
            if (aryFixedDriveList != null)
            {
                for (int i = 0; i < aryFixedDriveList.Count; i++)
                {
                    if (aryFixedDriveList[i].Equals(strDriveLetter))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false when the device name matches an entry of strAryExcluDrive, ignoring case,
        /// and true otherwise, including when there is no list. A true result lets
        /// EnumAllDrives_Win32 keep the drive.
        /// </summary>
        private bool bCheckExcludeDrive(string strCurDeviceName)
        {
            if (strAryExcluDrive != null)
            {
                for (int i = 0; i < strAryExcluDrive.Length; i++)
                {
                    if (strCurDeviceName.ToLower().Equals(strAryExcluDrive[i].ToLower()))
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return true;
            }
        }

        
        /// <summary>
        /// Authorizes the focused drive through the service and updates its row. Nothing happens
        /// without a connected client. A null focused item or a failing service call throws into
        /// the empty catch before the row or buttons change.
        /// </summary>
        private void btn_Auth_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (client != null)
                {
                    if (client.IsConnected)
                    {
                        // Index 1 of the Tag is the drive letter, such as "E:".
                        client.CreateAuthFile(((ArrayList)this.listView_Devices.FocusedItem.Tag)[1].ToString());
                        this.listView_Devices.FocusedItem.SubItems[1].Text = label_Authorized.Text;// "Authorized";
                        this.btn_Auth.Enabled = false;
                        // After this, the Tag's status is the integer 1 instead of the string "1".
                        // The selection handlers compare through ToString, so both forms read
                        // alike.
                        this.btn_Disable.Enabled = true;
                        ((ArrayList)this.listView_Devices.FocusedItem.Tag)[0] = 1;

                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirrors btn_Auth_Click: it asks the service to remove the drive's authorization, then
        /// marks the row and Tag as unauthorized. The same connection check and swallowed failures
        /// apply.
        /// </summary>
        private void btn_Disable_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (client != null)
                {
                    if (client.IsConnected)
                    {
                        client.RemoveAuthData(((ArrayList)this.listView_Devices.FocusedItem.Tag)[1].ToString());
                        this.btn_Auth.Enabled = true;
                        this.btn_Disable.Enabled = false;
                        this.listView_Devices.FocusedItem.SubItems[1].Text = label_Unauthorized.Text;// "Unauthorized";
                        ((ArrayList)listView_Devices.FocusedItem.Tag)[0] = 0;
                    }
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Enables Auth for an unauthorized row or Disable for an authorized one. This happens only
        /// when the service reports removable devices as LockStatus.Disable and at most one row is
        /// selected. In any other case, or on any exception such as a missing focused item, both
        /// buttons stay off.
        /// </summary>
        private void listView_DevList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                ArrayList dv_item = new ArrayList();
                btn_Auth.Enabled = false;
                btn_Disable.Enabled = false;

                if (client.GetDevLockStatus(DeviceType.Removable) == LockStatus.Disable)
                {
                    if (this.listView_Devices.SelectedItems.Count <= 1)
                    {
                        dv_item = (ArrayList)this.listView_Devices.FocusedItem.Tag;
                        if (dv_item[0].ToString().Equals("0"))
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
            {
            }
        }

        /// <summary>
        /// Loads the settings page from the HKLM plugin key. If the key is missing, every control
        /// keeps its earlier value.
        /// </summary>
        private void InitSettingPage()
        {
            RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", false);
            if (key != null)
            {
                // strHotkeyOrig is set only when a stored hotkey exists. If there is none, it
                // keeps its earlier value.
                if (key.GetValue("HotKeyValue") == null)
                {
                    
                    this.txtBox_ShortCut.Text="";
                }
                else
                {
                    this.txtBox_ShortCut.Text = key.GetValue("HotKeyValue").ToString();
                    strHotkeyOrig = this.txtBox_ShortCut.Text;
                }
                
                if (key.GetValue("AutoLockTime") != null)
                {
                    strAutoLockMins = key.GetValue("AutoLockTime").ToString();
                }
                else
                {
                    strAutoLockMins = "1";
                }
                // Minutes below 1 are raised to 1, so a stored "0" or "-5" shows as 1. A missing
                // value also gives 1.
                if (Convert.ToInt32(strAutoLockMins) < 1)
                {
                    strAutoLockMins = "1";
                }
                this.AutoLockTime.Value = Convert.ToInt32(strAutoLockMins);

                if (key.GetValue("AutoLockState") != null)
                {
                    // "true" in any letter case, such as "True", turns the box on. Any other text
                    // turns it off.
                    if (key.GetValue("AutoLockState").ToString().ToLower().Equals("true"))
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
                key.Close();
            }
        }


        /// <summary>
        /// Entering the shortcut box re-sends the current auto-lock settings to the service.
        /// </summary>
        private void txtBox_ShortCut_Enter(object sender, System.EventArgs e)
        {
            ExpressSettingChange();
        }

        
        /// <summary>
        /// Marks that a new combination is being typed, so the KeyUp handler will parse it instead
        /// of ignoring it.
        /// </summary>
        private void txtBox_ShortCut_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            bSetNewHotKey = true;
            strHotkeyOrig = this.txtBox_ShortCut.Text;
        }

        /// <summary>
        /// Parses the released key into a hotkey. Only Ctrl+Alt plus a letter from A to Z is
        /// accepted. A letter with any other modifiers restores the last shown text and the stored
        /// values, while Delete, Backspace or a non-letter key clears the hotkey to 0/0. Enter
        /// changes nothing, and in every case focus then moves to a label.
        /// </summary>
        private void txtBox_ShortCut_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            char[] delimiterChars = ", ".ToCharArray();
            string[] strKey;
            string strHotKey=null;
            // Loads the stored values into strTmpHotKeyData and strTmpHotKeyModifiers. They serve
            // both as the fallback for a rejected combination and as the baseline for deciding
            // whether to notify the service.
            ReadHotKeyInitData();
            // Reset so that a cleared key sends 0/0 to the service; a rejected one puts the stored
            // values back below and sends nothing.
            HotKeyData = 0;
            HotKeyModifiers = 0;

            // 13 is the Enter key code, 46 is Delete and 8 is Backspace.
            if (e.KeyValue != 13)
            {
                if (e.KeyValue != 46 & e.KeyValue != 8)
                {
                    if (bSetNewHotKey)
                    {
                        strKey = e.KeyData.ToString().Split(delimiterChars);
                        strHotKey = null;
                        if (e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z)
                        {
                            HotKeyModifiers = 0;
                            // Only Ctrl+Alt without Shift gets in, so the modifiers end as 2 + 1 =
                            // 3 and the text starts "Ctrl + Alt". These values match the Win32
                            // MOD_CONTROL and MOD_ALT flags.
                            if (e.Control == true && e.Alt == true && e.Shift == false)
                            {
                                if (e.Control == true)
                                {
                                    HotKeyModifiers = 2;
                                    if (strHotKey == null)
                                    {
                                        strHotKey = "Ctrl";
                                    }
                                }
                                if (e.Alt == true)
                                {
                                    HotKeyModifiers = HotKeyModifiers + 1;
                                    if (strHotKey == null)
                                    {
                                        strHotKey = "Alt";
                                    }
                                    else
                                    {
                                        strHotKey = strHotKey + " + Alt";
                                    }
                                }
                                if (e.Shift == true)
                                {
                                    HotKeyModifiers = HotKeyModifiers + 4;
                                    if (strHotKey == null)
                                    {
                                        strHotKey = "Shift";
                                    }
                                    else
                                    {
                                        strHotKey = strHotKey + " + Shift";
                                    }
                                }

                                uint iHotKey = 0;
                                // Mapping type 2 turns the virtual key into its character, and 33
                                // to 126 are the printable ASCII characters other than space. So
                                // the L key maps to 76 and the text becomes "Ctrl + Alt + L".
                                // Outside that range, the first word of the KeyData text is used,
                                // such as "L" from "L, Control, Alt".
                                iHotKey = Win32Lib.MapVirtualKey((uint)e.KeyCode, 2);
                                if (iHotKey >= 33 && iHotKey <= 126)
                                {
                                    strHotKey = strHotKey + " + " + (Convert.ToChar(iHotKey)).ToString();
                                }
                                else
                                {
                                    if (strKey.Length > 1)
                                    {
                                        if (strKey[0].Length > 0)
                                        {
                                            strHotKey = strHotKey + " + " + strKey[0];
                                        }
                                    }
                                    else
                                    {
                                        strHotKey = strKey[0];
                                    }
                                }

                                // The stored key is the Keys value itself, for example 76 for
                                // Keys.L.
                                HotKeyData = (int)e.KeyCode;
                                this.txtBox_ShortCut.Text = strHotKey;
                                bSetNewHotKey = false;
                                strHotkeyOrig = this.txtBox_ShortCut.Text;
                            }
                            else
                            {
                                // For a rejected combination, the text goes back to what was shown
                                // and the values to the stored ones. The check below then finds no
                                // change, so nothing is sent.
                                if (this.txtBox_ShortCut.Text != null)
                                {
                                    this.txtBox_ShortCut.Text = strHotkeyOrig;
                                }
                                HotKeyData = Convert.ToInt32(strTmpHotKeyData);
                                HotKeyModifiers = Convert.ToInt32(strTmpHotKeyModifiers);
                            }
                        }
                        else
                        {
                            // A non-letter key clears the shortcut. HotKeyData and HotKeyModifiers
                            // stay at 0, and 0 and 0 are sent if they differ from the stored
                            // values.
                            this.txtBox_ShortCut.Text = "";
                            strHotkeyOrig = "";
                        }
                    }
                }
                else
                {
                    this.txtBox_ShortCut.Text = "";
                    strHotkeyOrig = "";
                }

                //Refresh Sevice
                if (strTmpHotKeyData.Equals(HotKeyData.ToString()) == false ||
                    strTmpHotKeyModifiers.Equals(HotKeyModifiers.ToString()) == false)
                {
                    // The service is refreshed only when the key or modifiers differ from the
                    // stored values. Three refreshes go out in a fixed order: key, modifiers, then
                    // the box text such as "Ctrl + Alt + L".
                    strTmpHotKeyData = HotKeyData.ToString();
                    strTmpHotKeyModifiers = HotKeyModifiers.ToString();
                    client.Refresh(RefreshType.RefreshHotkey, HotKeyData.ToString());
                    client.Refresh(RefreshType.RefreshHotkeyModifiers, HotKeyModifiers.ToString());
                    client.Refresh(RefreshType.RefreshHotkeyDesp, this.txtBox_ShortCut.Text);
                }
            }
            this.label_Desp_ShortCut_Desp2.Focus();
        }
        

        /// <summary>
        /// Copies the stored hotkey values into the strTmp fields. A missing key or value leaves
        /// the earlier field contents, and any registry error is swallowed.
        /// </summary>
        private void ReadHotKeyInitData()
        {
            try
            {
                RegistryKey Key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", false);
                if (Key != null)
                {
                    if (Key.GetValue("HotKeyData") != null)
                    {
                        strTmpHotKeyData = Key.GetValue("HotKeyData").ToString();
                    }
                    if (Key.GetValue("HotKeyModifiers") != null)
                    {
                        strTmpHotKeyModifiers = Key.GetValue("HotKeyModifiers").ToString();
                    }
                    Key.Close();
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Returns true for every input, including null and empty.
        /// </summary>
        private bool CheckIsValidKey(string InputKeyData)
        {
            if (InputKeyData != null && InputKeyData != "")
            {
                string[] strKey = InputKeyData.Split(',');
            }
            return true;
        }

        /// <summary>
        /// Restarts the auto-lock handling through SettingPageFunctions, then sends the checkbox
        /// state and iCurrentAutoLockTime to the service. iCurrentAutoLockTime follows the spinner
        /// only through AutoLockTime_ValueChanged.
        /// </summary>
        public void ExpressSettingChange()
        {
            SettingPageFunctions.CallAutoLockProcess();

            if (this.chkBox_AutoLock.Checked)
            {
                client.Refresh(RefreshType.RefreshAutoLockState, "true");
            }
            else
            {
                client.Refresh(RefreshType.RefreshAutoLockState, "false");
            }
            client.Refresh(RefreshType.RefreshAutoLockMins, iCurrentAutoLockTime.ToString());
        }

        /// <summary>
        /// Only an admin's change is acted on; for others the box flips with no effect on the
        /// service or the spinner. Both branches send the spinner's minutes along with the state,
        /// and the spinner is enabled only while auto-lock is on.
        /// </summary>
        private void chkBox_AutoLock_CheckedChanged(object sender, System.EventArgs e)
        {
            if (ISAdminUser == true)
            {
                SettingPageFunctions.CallAutoLockProcess();
                if (this.chkBox_AutoLock.Checked == true)
                {
                    client.Refresh(RefreshType.RefreshAutoLockState, "true");
                    client.Refresh(RefreshType.RefreshAutoLockMins, this.AutoLockTime.Value.ToString());
                    this.AutoLockTime.Enabled = true;
                }
                else
                {
                    client.Refresh(RefreshType.RefreshAutoLockState, "false");
                    client.Refresh(RefreshType.RefreshAutoLockMins, this.AutoLockTime.Value.ToString());
                    this.AutoLockTime.Enabled = false;
                }
            }
        }

        private void chkBox_AutoLock_Enter(object sender, System.EventArgs e)
        {
            ExpressSettingChange();
        }

        /// <summary>
        /// Keeps iCurrentAutoLockTime in step with the spinner and sends the new minutes.
        /// Convert.ToInt32 rounds the decimal spinner value to a whole number.
        /// </summary>
        private void AutoLockTime_ValueChanged(object sender, System.EventArgs e)
        {
            SettingPageFunctions.CallAutoLockProcess();
            iCurrentAutoLockTime = Convert.ToInt32(this.AutoLockTime.Value);
            client.Refresh(RefreshType.RefreshAutoLockMins, iCurrentAutoLockTime.ToString());
        }

        /// <summary>
        /// Uses the same button logic as listView_DevList_SelectedIndexChanged, plus a toggle on
        /// strCurSelectedDrive.
        /// </summary>
        private void listView_Devices_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                ArrayList dv_item = new ArrayList();
                btn_Auth.Enabled = false;
                btn_Disable.Enabled = false;
                if (client.GetDevLockStatus(DeviceType.Removable) == LockStatus.Disable)
                {
                    if (this.listView_Devices.SelectedItems.Count <= 1)
                    {
                        dv_item = (ArrayList)this.listView_Devices.FocusedItem.Tag;
                        if (dv_item[0].ToString().Equals("0"))
                        {
                            this.btn_Auth.Enabled = true;
                        }
                        else
                        {
                            this.btn_Disable.Enabled = true;
                        }

                        // If the focused row differs from the remembered one, it is remembered. If
                        // the event fires again for the same row, both buttons turn off and the
                        // memory is cleared, so the next event for that row turns them on again.
                        // EnumAllDrives_Win32 clears the memory on each rescan.
                        if (!strCurSelectedDrive.Equals(this.listView_Devices.Items[this.listView_Devices.FocusedItem.Index].ToString()))
                        {
                            strCurSelectedDrive = this.listView_Devices.Items[this.listView_Devices.FocusedItem.Index].ToString();
                        }
                        else
                        {
                            btn_Auth.Enabled = false;
                            btn_Disable.Enabled = false;
                            strCurSelectedDrive = "";
                        }
                    }
                }
               
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs when the form first shows: it places the form, then checks admin rights, a running
        /// change-password dialog and the password file, logging each result. A non-admin or a
        /// missing password file disposes the form. Dispose does not end this method, so the later
        /// checks still run and log.
        /// </summary>
        private void obdaNo_Shown(object sender, System.EventArgs e)
        {
            // The position depends only on the form size, through eAPHelper.
            Location = Framework.Utility.eAPHelper.GetApStartPosition(this.Size);

            // Boundary Condition : Not administrator user.
            if (false == this.ISAdminUser)
            {
                WriteLog(strLogFileName, "Not administrator user");

                // For a non-admin, RecordHandleValue returns at once, so no "-1" is written.
                RecordHandleValue("-1");
                this.Dispose();
            }
            else
            {
                WriteLog(strLogFileName, "Administrator user");
                RecordHandleValue(this.Handle.ToString());
                WriteLog(strLogFileName, "Record Handle value");
            }
            
            // Boundary Condition : CheckPassword dialog is running.
            bool isDialogRunning = false;
            // The result is only logged. The mutex handed back by the call is then closed and
            // dropped either way.
            isDialogRunning = PasswordFunctions.isChangePasswordRunning(ref passwdMutex);

            if (isDialogRunning == false)
            {
                WriteLog(strLogFileName, "CheckPassword dialog not existed");
            }
            else
            {
                WriteLog(strLogFileName, "CheckPassword dialog existed");
            }

            if ( null != passwdMutex )
              passwdMutex.Close();
            passwdMutex = null;

            // Boundary Condition : Don't exist password file.
            bool isExisted = instFuncs.PasswordExisted();

            if (!isExisted)
            {
                WriteLog(strLogFileName, "obdaNoCom_Shown(), Password not existed");
                //Close HWND
                RecordHandleValue("-1");
                // The stored handle is reset to "-1" before disposing, so the registry no longer
                // names this window.
                this.Dispose();
            }
            else
            {
                WriteLog(strLogFileName, "Password is existed");
            }

            WriteLog(strLogFileName, "Start to show obdaNo UI");
        }

        /// <summary>
        /// Writes the handle string to HKLM. If the obdaNo subkey is missing, it is created under
        /// the Framework key. A user who is not an administrator cannot write HKLM, so nothing is
        /// written for them.
        /// </summary>
        private void RecordHandleValue(string handleValue)
        {
          if (false == this.ISAdminUser)
            return;
          Framework.Utility.Registry regTool = new Framework.Utility.Registry();
          Microsoft.Win32.RegistryKey key = regTool.OpenSubKey(Framework.Library.Enum.RegistryRoot.RootLocalMachine, "SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", true);
          if (key == null)
          {
            Microsoft.Win32.RegistryKey rootKey = regTool.OpenSubKey(Framework.Library.Enum.RegistryRoot.RootLocalMachine, "SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\", true);
            key = rootKey.CreateSubKey("Plugins\\obdaNo");
            rootKey.Close();
          }
          // Callers pass the form's handle text once it shows and "-1" when it goes away.
          key.SetValue("MainUIHandle", handleValue);
          WriteLog(strLogFileName, "RecordHandleValue" + handleValue);
          key.Close();
        }

        /// <summary>
        /// Opens the change-password dialog modally. Its result is not used.
        /// </summary>
        private void btn_SetPWD_Click(object sender, EventArgs e)
        {
            WriteLog(strLogFileName, "Change Password");

            Framework.PasswordCenter.Dialog.ChangePasswordDialog dlgCP
                            = new Framework.PasswordCenter.Dialog.ChangePasswordDialog(false);
            dlgCP.ShowDialog();

        }

        /// <summary>
        /// Closing runs obdaNoCloseForm, which may ask to apply pending changes. The close itself
        /// is not cancelled here.
        /// </summary>
        private void obdaNo_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            obdaNoCloseForm();
        }

        /// <summary>
        /// Logging is on only when HKLM ...\log\obdaNo "UI" equals 1. A missing key or value throws
        /// and turns logging off.
        /// </summary>
        private void bCheckLogState()
        {
            try
            {
                RegistryKey Key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\alririo\\Empowering Technology 3.0\\log\\obdaNo", false);
            if (Convert.ToInt32(Key.GetValue("UI").ToString()) == 1)
            {
                bShowLog = true;

                // The folder is created here so WriteLog can create its file inside it.
                if (Directory.Exists(strLogDir) == false)
                {
                    Directory.CreateDirectory(strLogDir);
                }
            }
            else
            {
                bShowLog = false;
            }
            Key.Close();
        }
            catch
            {
                bShowLog = false;
            }
        }

        /// <summary>
        /// When logging is on, writes one line prefixed with the local date and time. The parameter
        /// hides the field of the same name, so callers choose the file. Every error is swallowed,
        /// so a logging failure never reaches the caller.
        /// </summary>
        public void WriteLog(string strLogFileName, string strLog)
        {
            try
            {
                if (bShowLog == true)
                {
                    DateTime dt = System.DateTime.Now;
                    if (File.Exists(strLogFileName) == false)
                    {
                        System.IO.StreamWriter file = System.IO.File.CreateText(strLogFileName);
                        file.WriteLine(dt.ToString() + " " + strLog);
                        file.Close();
                    }
                    else
                    {
                        System.IO.StreamWriter file = System.IO.File.AppendText(strLogFileName);
                        file.WriteLine(dt.ToString() + " " + strLog);
                        file.Close();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// This handler is empty; the closing work happens in obdaNo_FormClosing.
        /// </summary>
        private void obdaNo_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            
        }

        /// <summary>
        /// When Apply is enabled, asks whether to apply. On OK it asks for the password unless a
        /// password-check window is already open, and it applies only after a correct password.
        /// Cancel, any other result, or an already open password window skip the apply. Afterwards
        /// it closes the help window if help was shown.
        /// </summary>
        public void obdaNoCloseForm()
        {
            bool bIsTruePWD = false;
            if (this.btn_Apply.Enabled == true)
            {
                WriteLog(strLogFileName, "this.btn_Apply.Enabled == true");

                ApplyChange_Dlg dlg_Apply = new ApplyChange_Dlg();
                DialogResult dr = dlg_Apply.ShowDialog(this);
                switch (dr)
                {
                    case DialogResult.OK:
                        WriteLog(strLogFileName, "Want to apply change");
                        int wHwnd = 0;
                        
                        // A throwaway CheckPassword is built only to read its caption. FindWindow
                        // returns 0 when no window has that caption, and only then is a check
                        // dialog opened.
                        CheckPassword dlgclose = new CheckPassword();
                        wHwnd = NativeAPI.FindWindow(null, dlgclose.Text);
                        dlgclose.Dispose();
                        if (wHwnd == 0)
                        {

                            CheckPassword dlg_CheckPassword = new CheckPassword();
                            dlg_CheckPassword.Icon = new System.Drawing.Icon(Framework.Library.Helper.BaseFolder + "//obdaNo//obdaNo.ico");
                            dr = dlg_CheckPassword.ShowDialog(this);
                            switch (dr)
                            {
                                case DialogResult.OK:
                                    WriteLog(strLogFileName, "Check password success");
                                    bIsTruePWD = true;
                                    // Refresh here redraws this form before ApplyAction runs
                                    // below.
                                    Refresh();
                                    break;
                                case DialogResult.Cancel:
                                    WriteLog(strLogFileName, "Check password fail");
                                    bIsTruePWD = false;
                                    break;
                            }
                        }
                        

                        break;
                    case DialogResult.Cancel:
                        WriteLog(strLogFileName, "User cancel apply change action");
                        bIsTruePWD = false;
                        break;
                }
            }

            if (bIsTruePWD == true)
            {
                WriteLog(strLogFileName, "Apply change action");
                ApplyAction();
            }

            if (bShowHelp == true)
            {
                // The help process object stays locked while it is checked and closed. Its main
                // window is asked to close only for a non-zero process Id.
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
        /// When the form becomes visible, loads the icon from the BaseFolder value stored under
        /// HKLM. A missing key, value or file is swallowed, and the old icon stays.
        /// </summary>
        private void DevicePage_VisibleChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (Visible == true)
                {
                  string processFolder = "";
                  RegistryKey pathKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Alririo\\Empowering Technology 3.0\\Framework", false);
                  processFolder = pathKey.GetValue("BaseFolder").ToString();
                  pathKey.Close();
                  this.Icon = new System.Drawing.Icon(processFolder + "\\obdaNo\\Image\\obdaNo.ico");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Creates the obdaNo subkey under HKCU. SetPwdDlgCaptionToReg writes to that same HKCU
        /// path.
        /// </summary>
        void createObdanoRegKeyRoot()
        {
            try
            {
                Framework.Utility.Registry regTool = new Framework.Utility.Registry();
                Microsoft.Win32.RegistryKey key = regTool.OpenSubKey(Framework.Library.Enum.RegistryRoot.RootCurUser, "SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\", true);
                // CreateSubKey also opens the subkey when it already exists, so repeated calls
                // leave the registry unchanged.
                key.CreateSubKey("Plugins\\obdaNo");
                key.Close();
            }
            catch (Exception exp)
            {
                WriteLog(strLogFileName, "createObdanoRegKeyRoot(), " + exp.ToString());
            }
        }

        /// <summary>
        /// Stores the caption under the HKCU obdaNo subkey. If the key cannot be opened or written,
        /// the exception is logged and nothing is stored.
        /// </summary>
        void SetPwdDlgCaptionToReg(string caption)
        {
            try
            {
                Framework.Utility.Registry regTool = new Framework.Utility.Registry();
                Microsoft.Win32.RegistryKey key = regTool.OpenSubKey(Framework.Library.Enum.RegistryRoot.RootCurUser, "SOFTWARE\\alririo\\Empowering Technology 3.0\\Framework\\Plugins\\obdaNo", true);
                key.SetValue("PwdDlgCaption", caption);
                key.Close();
            }
            catch (Exception exp)
            {
                WriteLog(strLogFileName, "SetPwdDlgCaptionToReg(), " + exp.ToString());
            }
        }

        /// <summary>
        /// No load work is done here.
        /// </summary>
        private void obdaNo_Commercial_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closes the password mutex if one is held, resets the stored handle to "-1" and disposes
        /// the form.
        /// </summary>
        private void CleanMutex_Disposed(object sender, EventArgs e)
        {
            if (null != passwdMutex)
            {
                passwdMutex.Close();
                passwdMutex = null;
            }

            RecordHandleValue("-1");
            this.Dispose();
        }

        /// <summary>
        /// Releases the password mutex on closing. Setting it to null keeps later handlers from
        /// closing it again.
        /// </summary>
        private void CleanMutex_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (null != passwdMutex)
            {
                passwdMutex.Close();
                passwdMutex = null;
            }
        }

        /// <summary>
        /// Uses the standard dispose pattern: designer components are released only on an explicit
        /// dispose, then the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
