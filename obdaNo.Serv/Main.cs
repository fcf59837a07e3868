using System;
using System.IO;
using System.Management;
using System.Runtime.Remoting;
using System.Text;
using Microsoft.Win32;
using obdaNo.Serv.Device;
using obdaNo.Serv.Interface;
using obdaNo.Serv.Library;

namespace obdaNo.Serv.Main
{
    /// <summary>
    /// The object that the service publishes: it keeps each device type's lock state in HKLM, so
    /// that it lasts across restarts, and hands each lock to the device driver.
    /// </summary>
    public class Main : MarshalByRefObject, IeLockServ, IDisposable
    {
        public const string PluginKey = @"SOFTWARE\alririo\Empowering Technology 3.0\Framework\Plugins\obdaNo";
        public const string DeviceKey = PluginKey + @"\DeviceLock";
        private static readonly string[] DeviceNames = { "RHD", "ODD", "FPY", "NHD", "Printer", "BT", "IR", "SerPort", "ParPort" };
        // The HKLM value that each RefreshType up to AutoLockTime is stored as.
        private static readonly string[] RefreshValues = { "HotKeyData", "HotKeyModifiers", "HotKeyValue", "AutoLockState", "AutoLockTime" };

        private readonly LockStatus[] status = new LockStatus[DeviceNames.Length];
        private int timerCount, hotkeyCount;

        public Main()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(DeviceKey))
                for (int i = 0; i < status.Length; i++)
                    status[i] = (LockStatus)Convert.ToInt32(key.GetValue(DeviceNames[i], (int)LockStatus.Unlock));
            byPassRefreshExistentDriver();
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public LockStatus GetDevLockStatus(DeviceType type)
        {
            lock (status)
                return status[(int)type];
        }

        public void SetDevLockStatus(DeviceType type, LockStatus lockStatus)
        {
            lock (status)
            {
                DebugPrint.OutputInformation(string.Format("Set {0} to {1}", DeviceNames[(int)type], lockStatus));
                status[(int)type] = lockStatus;
                DeviceDriver.Apply(type, lockStatus);
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(DeviceKey))
                    key.SetValue(DeviceNames[(int)type], (int)lockStatus);
                if (type == DeviceType.RHD)
                {
                    ChangeDriveIcon.Locked = lockStatus == LockStatus.Lock;
                    ChangeDriveIcon.RefreshDriveIcon();
                }
            }
        }

        public void LockAll()
        {
            SetAll(LockStatus.Lock);
        }

        public void UnlockAll()
        {
            SetAll(LockStatus.Unlock);
        }

        private void SetAll(LockStatus lockStatus)
        {
            for (int i = 0; i < status.Length; i++)
                SetDevLockStatus((DeviceType)i, lockStatus);
        }

        public void Refresh(RefreshType type, string value)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(PluginKey))
                key.SetValue(RefreshValues[(int)type], value);
            lock (status)
            {
                if (type == RefreshType.AutoLockStatus || type == RefreshType.AutoLockTime)
                    timerCount++;
                else
                    hotkeyCount++;
            }
        }

        public int GetRefreshCount(RefreshType kind)
        {
            lock (status)
                return kind == RefreshType.REFRESH_TYPE_TIMER ? timerCount : hotkeyCount;
        }

        /// <summary>
        /// Writes the drive's authorisation file: one line whose number, XOR the machine's UUID key,
        /// gives the password key, which for the suite's empty key text is 0.
        /// </summary>
        public void CreateAuthFile(string drive)
        {
            File.WriteAllText(drive + "\\alririo", (0 ^ SystemUUID()).ToString() + Environment.NewLine);
        }

        public void RemoveAuthData(string drive)
        {
            File.Delete(drive + "\\alririo");
        }

        /// <summary>
        /// The machine's UUID from WMI (or "FFFFFFFF"), its last eight characters read as base-8
        /// digits; 0 where WMI cannot be read.
        /// </summary>
        private static long SystemUUID()
        {
            long uuid = 0;
            try
            {
                foreach (ManagementObject product in new ManagementObjectSearcher("select * from Win32_ComputerSystemProduct").Get())
                {
                    byte[] id = Encoding.ASCII.GetBytes(product["UUID"] != null ? product["UUID"].ToString() : "FFFFFFFF");
                    for (int i = 0; i < Math.Min(8, id.Length); i++)
                        uuid += id[id.Length - i - 1] * (long)Math.Pow(8, i);
                }
                return uuid;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Unlocks every device and removes the suite's lock states and its hotkey and auto-lock
        /// settings.
        /// </summary>
        public void Uninstall()
        {
            UnlockAll();
            Registry.LocalMachine.DeleteSubKeyTree(DeviceKey, false);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(PluginKey, true))
                foreach (string name in RefreshValues)
                    key.DeleteValue(name, false);
            ChangeDriveIcon.ResetDriveIcon();
        }

        /// <summary>
        /// Hands every stored lock state to the driver again.
        /// </summary>
        public void byPassRefreshExistentDriver()
        {
            lock (status)
            {
                for (int i = 0; i < status.Length; i++)
                    DeviceDriver.Apply((DeviceType)i, status[i]);
                ChangeDriveIcon.Locked = status[(int)DeviceType.RHD] == LockStatus.Lock;
                ChangeDriveIcon.RefreshDriveIcon();
            }
        }

        public void Dispose()
        {
            RemotingServices.Disconnect(this);
        }
    }
}
