using System;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using Microsoft.Win32;

namespace obdaNo.Serv.Library
{
    public static class DebugPrint
    {
        public static void OutputInformation(string message)
        {
            Trace.WriteLine("obdaNoServ: " + message);
        }
    }

    public static class ImpersonateUser
    {
        /// <summary>
        /// The account name of a well-known group, e.g. BUILTIN\Users; the SID's own text where the
        /// machine cannot name it.
        /// </summary>
        public static string GetNameByWellKnownSidType(WellKnownSidType type)
        {
            SecurityIdentifier sid = new SecurityIdentifier(type, null);
            try
            {
                return sid.Translate(typeof(NTAccount)).Value;
            }
            catch (Exception)
            {
                return sid.Value;
            }
        }
    }

    /// <summary>
    /// Shows the lock icon on removable drives while removable disks are locked, through the
    /// shell's DriveIcons key.
    /// </summary>
    public static class ChangeDriveIcon
    {
        public const string DriveIconsKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\DriveIcons";
        public const string PluginKey = @"SOFTWARE\alririo\Empowering Technology 3.0\Framework\Plugins\obdaNo";

        public static bool Locked;

        /// <summary>
        /// Removes the lock icon from every drive that shows it.
        /// </summary>
        public static void ResetDriveIcon()
        {
            string icon = LockIcon();
            using (RegistryKey icons = Registry.LocalMachine.OpenSubKey(DriveIconsKey, true))
            {
                if (icons == null)
                    return;
                foreach (string letter in icons.GetSubKeyNames())
                    using (RegistryKey defaultIcon = icons.OpenSubKey(letter + "\\DefaultIcon"))
                        if (defaultIcon != null && icon != null && icon.Equals(defaultIcon.GetValue("")))
                            icons.DeleteSubKeyTree(letter);
            }
        }

        public static void RefreshDriveIcon()
        {
            ResetDriveIcon();
            string icon = LockIcon();
            if (!Locked || icon == null)
                return;
            foreach (DriveInfo drive in DriveInfo.GetDrives())
                if (drive.DriveType == DriveType.Removable)
                    using (RegistryKey defaultIcon = Registry.LocalMachine.CreateSubKey(DriveIconsKey + "\\" + drive.Name.Substring(0, 1) + "\\DefaultIcon"))
                        defaultIcon.SetValue("", icon);
        }

        /// <summary>
        /// The installed lock icon, BaseFolder\obdaNo\Image\obdaNo.ico; null before the suite is installed.
        /// </summary>
        private static string LockIcon()
        {
            using (RegistryKey plugin = Registry.LocalMachine.OpenSubKey(PluginKey))
                return plugin == null || plugin.GetValue("BaseFolder") == null ? null : Path.Combine(plugin.GetValue("BaseFolder").ToString(), "obdaNo", "Image", "obdaNo.ico");
        }
    }
}
