// Stand-in for the maker's framework library (Framework.dll), namespace Framework.Utility: only
// the members that the parts call.
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using Framework.Library.Enum;

namespace Framework.Utility
{
    public class Registry
    {
        /// <summary>Opens a key under the hive (and view) that root names; null when it is not there.</summary>
        public RegistryKey OpenSubKey(RegistryRoot root, string name, bool writable)
        {
            RegistryKey baseKey;
            if (root == RegistryRoot.RootCurUser)
                baseKey = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default);
            else
                baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine,
                    root == RegistryRoot.LOCAL_MACHINE_NONE_WOW64 ? RegistryView.Registry64 : RegistryView.Default);
            return baseKey.OpenSubKey(name, writable);
        }
    }

    /// <summary>
    /// The look of the suite on this machine. The framework's settings key may name a UI culture
    /// ("UICulture", e.g. "de-DE") and a theme ("UITheme", a UIStyle name); without them the
    /// machine's own UI culture and the consumer theme apply. The DPI is the screen's.
    /// </summary>
    public static class eAPHelper
    {
        private const string SettingsKey = @"SOFTWARE\alririo\Empowering Technology 3.0\Framework";

        private static string Setting(string name)
        {
            using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(SettingsKey, false))
                return key == null ? null : key.GetValue(name) as string;
        }

        public static CultureInfo GetCurrentUICulture()
        {
            string name = Setting("UICulture");
            return string.IsNullOrEmpty(name) ? CultureInfo.CurrentUICulture : new CultureInfo(name);
        }

        public static UIStyle GetCurrentUITheme()
        {
            string name = Setting("UITheme");
            return string.IsNullOrEmpty(name) ? UIStyle.Aspire : (UIStyle)System.Enum.Parse(typeof(UIStyle), name, true);
        }

        public static DPISetting GetDPISetting()
        {
            using (Graphics screen = Graphics.FromHwnd(IntPtr.Zero))
                return screen.DpiX > 96 ? DPISetting.DPI_120 : DPISetting.DPI_96;
        }

        /// <summary>Where a window of this size stands centred on the primary screen's working area.</summary>
        public static Point GetApStartPosition(Size size)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            return new Point(area.X + (area.Width - size.Width) / 2, area.Y + (area.Height - size.Height) / 2);
        }
    }

    /// <summary>What happened to a volume (drive letter).</summary>
    public enum VolumeChangeType
    {
        Arrival,
        RemoveComplete
    }

    public static class NativeAPI
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        public static class Win32
        {
            public const int WM_CLOSE = 0x0010;
            public const int WM_DEVICECHANGE = 0x0219;
        }

        public static class DevNotification
        {
            /// <summary>GetDriveType's answer, in the native codes.</summary>
            public enum DriveType
            {
                Unknown = 0,
                Error = 1,
                Removable = 2,
                Fixed = 3,
                Remote = 4,
                CDRom = 5,
                RamDisk = 6
            }

            public enum DeviceType
            {
                DBT_DEVTYP_VOLUME = 2
            }

            [StructLayout(LayoutKind.Sequential)]
            public struct DEV_BROADCAST_HDR
            {
                public int dbch_size;
                public DeviceType dbch_devicetype;
                public int dbch_reserved;
            }

            [StructLayout(LayoutKind.Sequential)]
            public struct DEV_BROADCAST_VOLUME
            {
                public int dbcv_size;
                public DeviceType dbcv_devicetype;
                public int dbcv_reserved;
                public int dbcv_unitmask;
                public short dbcv_flags;
            }
        }
    }
}
