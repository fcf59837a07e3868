/*
 * Starts the Windows Forms application and picks its main form from the current UI theme. Struct
 * holds managed layouts of token SID and group records for native interop marshaling.
 * SettingPageFunctions starts the AutoLockProcess executable when no process of that name is
 * running, finding its folder through a machine-wide registry value.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Diagnostics;
using System.Security.Principal;

namespace ellaVia
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs the main thread to be a single-threaded COM apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The TravelMate theme runs obdaNo_Commercial and any other theme runs obdaNo; the
            // cast gives both branches the common type Form.
            Application.Run(Framework.Utility.eAPHelper.GetCurrentUITheme() == Framework.Library.Enum.UIStyle.TravelMate ? (Form)new obdaNo_Commercial() : new obdaNo());
        }
    }

    class Struct
    {
        #region Struct
        /// <summary>  
        /// 指明用户账户，以及可选项和属性  
        /// </summary>  
        public struct SID_AND_ATTRIBUTES
        {
            /// <summary>  
            /// 指向SID结构的指针  
            /// </summary>  
            public IntPtr Sid;
            /// <summary>  
            /// 属性,如: SE_GROUP_USE_FOR_DENY_ONLY 和 SE_GROUP_INTEGRITY  
            /// </summary>  
            public int Attributes;
        }
        /// <summary>  
        /// 标识机构  
        /// </summary>  
        public struct SID_IDENTIFIER_AUTHORITY
        {
            //标记的长度为6  
            //原型:byte Value[ 6 ]  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] value;
        }
        /// <summary>  
        /// TOKEN_GROUPS用来传递一个组属性的列表  
        /// </summary>  
        public struct TOKEN_GROUPS
        {
            /// <summary>  
            /// 本结构所定义的组群的数量  
            /// </summary>  
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 GroupCount;

            /// <summary>  
            /// 一个指定了若干组群的SID_AND_ATTRIBUTES结构数组  
            /// 这些组群与令牌相关     
            /// </summary>  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public SID_AND_ATTRIBUTES[] Groups;
        }
        /// <summary>  
        /// 指定了一个令牌代表的用户账户  
        /// </summary>  
        public struct TOKEN_USER
        {
            /// <summary>  
            /// 一个指定用户的SID_AND_ATTRIBUTES结构  
            /// </summary>  
            public SID_AND_ATTRIBUTES User;
        }
        #endregion
    }
    class SettingPageFunctions
    {
        public static void CallAutoLockProcess()
        {
            string processName = "AutoLockProcess";
            // Any failure, such as a missing key, a missing BaseFolder value or a failed start, is
            // swallowed, so the caller gets no signal.
            try
            {
                string filePath = null;
                Process[] myproc = Process.GetProcessesByName(processName);
                // A launch happens only when no process named AutoLockProcess is running, so
                // repeated calls do not start duplicates.
                if (myproc.GetLength(0) == 0)
                {
                    RegistryKey findKey = Registry.LocalMachine.OpenSubKey(@"Software\alririo\Empowering Technology 3.0\Framework", false);
                    // Replace binds to the literal suffix alone, converting its backslashes to the
                    // platform separator; BaseFolder is used unchanged.
                    filePath = findKey.GetValue("BaseFolder").ToString() + @"\eLock\AutoLockProcess\AutoLockProcess.exe".Replace('\\', System.IO.Path.DirectorySeparatorChar);
                    findKey.Close();
                    Process.Start(filePath);
                }
            }
            catch { }
        }
    }
}
