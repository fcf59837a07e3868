/*
 * Starts a single Windows Forms helper window, but only when the process token holds the
 * Administrators group and registry settings turn on auto-lock or define a hotkey. Main runs three
 * checks in order: IsAdmin, then CheckProcessShouldStart, then RunningInstance. The first two end
 * the process silently when they return false. RunningInstance looks in the active console session
 * for another process with the same name and executable path. If one is found, its main window is
 * restored and brought to the front instead of a second form being launched.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Framework.Library.Struct;
using System.Runtime.InteropServices;
using Framework.Library;
using System.Security.Principal;
using System.Reflection;
using Framework.Library.Enum;
using Microsoft.Win32;

namespace AutoLockProcess
{
    static class Program
    {
        public const int WM_SYSCOMMAND = 0x112;
        public const int SC_MAXIMIZE = 0xF030;

        //
        // 摘要:
        //     窗口隐藏，相当于ShowStyle中0
        public const int SW_HIDE = 0;
        //
        // 摘要:
        //     显示一个窗口，相当于ShowStyle中的1，同时1和5也相当于WindowsState中的Normal
        public const int SW_SHOWNORMAL = 1;
        /// <summary>
        /// SW_NORMAL equals SW_SHOWNORMAL (1) and is the show command Main passes when it restores
        /// an already running copy's window.
        /// </summary>
        public const int SW_NORMAL = SW_SHOWNORMAL;
        //
        // 摘要:
        //     最小化窗口，并将其激活，相当于WindowsState中的Minimized,相当于ShowStyle中的2
        public const int SW_SHOWMINIMIZED = 2;
        public const int SW_SHOWMAXIMIZED = 3;
        //
        // 摘要:
        //     最大化窗口，并将其激活，相当于WindowsState中的Maximized
        public const int SW_MAXIMIZE = SW_SHOWMAXIMIZED;
        public const int SW_SHOWNOACTIVATE = 4;
        //
        // 摘要:
        //     窗口以原始大小激活，相当于ShowStyle中的5
        public const int SW_SHOW = 5;
        public const int SW_MINIMIZE = 6;
        //
        // 摘要:
        //     最小化窗口但不激活，窗口不能重画
        public const int SW_SHOWMINNOACTIVE = 7;
        //
        // 摘要:
        //     正常方式显示，重画窗口
        public const int SW_RESTORE = 9;
        //
        // 摘要:
        //     按在STARTUPINFO结构中指定的SHOWWINDOW值显示窗口
        public const int SW_SHOWDEFAULT = 10;
        //
        // 摘要:
        //     强制最小化窗口，并将其激活
        public const int SW_FORCEMINIMIZE = 11;
        public const int SW_MAX = 11;

        //
        // 摘要:
        //     (IntPtr)(-1),将窗口置于所有非顶层窗口的上面
        public const int HWND_TOPMOST = -1;
        //
        // 摘要:
        //     (IntPtr)(-2)取消窗口的置顶状态
        public const int HWND_NOTOPMOST = -2;
        //
        // 摘要:
        //     将窗口置于Z序的顶部
        public const int HWND_TOP = 0;
        //
        // 摘要:
        //     保持窗口的大小不变
        public const int SWP_NOSIZE = 1;
        //
        // 摘要:
        //     保持窗口在屏幕上的位置不变
        public const int SWP_NOMOVE = 2;
        //
        // 摘要:
        //     保持窗口的Z序不变
        public const int SWP_NOZORDER = 4;
        //
        // 摘要:
        //     不重画改变的内容
        public const int SWP_NOREDRAW = 8;
        //
        // 摘要:
        //     不激活窗口
        public const int SWP_NOACTIVATE = 16;
        //
        // 摘要:
        //     发送WM_NCCALCSIZE消息,即使窗口大小没有改变
        public const int SWP_FRAMECHANGED = 32;
        //
        // 摘要:
        //     显示窗口
        public const int SWP_SHOWWINDOW = 64;
        //
        // 摘要:
        //     隐藏窗口
        public const int SWP_HIDEWINDOW = 128;
        //
        // 摘要:
        //     丢弃客户区的内容
        public const int SWP_NOCOPYBITS = 256;
        public const int SWP_NOOWNERZORDER = 512;
        //
        // 摘要:
        //     不发送WM_WINDOWPOSCHANGING消息
        public const int SWP_NOSENDCHANGING = 1024;

        /// <summary>
        /// Returns the session ID attached to the physical console; RunningInstance ignores copies
        /// whose SessionId differs, such as those in other user or remote sessions.
        /// </summary>
        [DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall)]
        static extern int WTSGetActiveConsoleSessionId();

        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, Int32 nCmdShow);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        static extern int FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// These overloads take the window handle as UInt32; Main calls them with the running
        /// copy's MainWindowHandle converted through ToInt32.
        /// </summary>
        [DllImport("USER32.DLL", SetLastError = true)]
        extern static bool ShowWindow(UInt32 hwnd, Int32 nCmdShow);
        [DllImport("USER32.DLL", SetLastError = true)]
        extern static UInt32 SetForegroundWindow(UInt32 hwnd);

        [STAThread]
        static void Main()
        {
            // A run without the Administrators group ends here, before the registry or process
            // checks, and shows no message.
            if (IsAdmin == false)
                return;

            // False means do not start: auto-lock is off and no hotkey is set.
            if (CheckProcessShouldStart() == false)
                return;

            // Null means no matching copy was found, which is also the result when the search
            // throws.
            Process currentInstance = RunningInstance();

            if (currentInstance == null)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new AutoLockProcess());
            }
            else
            {
                // The existing copy's window is restored to normal size and then activated, so a
                // second launch brings the first one forward and this process ends.
                ShowWindow((UInt32)currentInstance.MainWindowHandle.ToInt32(), SW_NORMAL);
                SetForegroundWindow((UInt32)currentInstance.MainWindowHandle.ToInt32());
            }
        }

        public static bool IsAdmin
        {
            get
            {
                AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
                using (WindowsIdentity currentWindowsIdentity = WindowsIdentity.GetCurrent())
                {
                    WindowsPrincipal currentWindowsPrincipal = new WindowsPrincipal(currentWindowsIdentity);
                    uint dwInfoBufferSize = 0;
                    bool isTokenInformation = false;
                    // With a null buffer and zero size, this first call only asks for the size: it
                    // writes the needed byte count to dwInfoBufferSize, and that count sizes the
                    // unmanaged buffer allocated next.
                    isTokenInformation = Win32Lib.GetTokenInformation(currentWindowsIdentity.Token, TOKEN_INFORMATION_CLASS.TokenGroups, IntPtr.Zero, dwInfoBufferSize, out dwInfoBufferSize);
                    IntPtr pTokenGroupsBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)dwInfoBufferSize);

                    SID_IDENTIFIER_AUTHORITY pAuthority = new SID_IDENTIFIER_AUTHORITY();
                    // A six-byte authority whose last byte is 5 is the NT authority; with
                    // sub-authorities 32 and 544, the SID built is S-1-5-32-544, the built-in
                    // Administrators group.
                    pAuthority.value = new byte[6];
                    pAuthority.value[5] = 5;
                    IntPtr pAdministratorsGroup = IntPtr.Zero;
                    bool areAllocateSid = Win32Lib.AllocateAndInitializeSid(ref pAuthority, 2, 32, 544, 0, 0, 0, 0, 0, 0, out pAdministratorsGroup);
                    
                    if (Win32Lib.IsValidSid(pAdministratorsGroup))
                    {
                        // The second call fills the buffer with a TOKEN_GROUPS block, which is a
                        // 32-bit group count followed by an array of SID_AND_ATTRIBUTES entries.
                        isTokenInformation = Win32Lib.GetTokenInformation(currentWindowsIdentity.Token, TOKEN_INFORMATION_CLASS.TokenGroups, pTokenGroupsBuffer, dwInfoBufferSize, out dwInfoBufferSize);

                        if (isTokenInformation)
                        {
                            uint dwGroupCount = (uint)System.Runtime.InteropServices.Marshal.ReadInt32(pTokenGroupsBuffer);
                            // The start of the array comes from the marshalled layout of
                            // TOKEN_GROUPS through OffsetOf, so any padding after the count is
                            // taken into account.
                            IntPtr pSidAndAttributes = pTokenGroupsBuffer + (int)System.Runtime.InteropServices.Marshal.OffsetOf(typeof(TOKEN_GROUPS), "Groups");

                            for (uint Index = 0; Index < dwGroupCount; Index++)
                            {
                                SID_AND_ATTRIBUTES sidAndAttributes = (SID_AND_ATTRIBUTES)System.Runtime.InteropServices.Marshal.PtrToStructure(pSidAndAttributes, typeof(SID_AND_ATTRIBUTES));

                                // Only the SIDs are compared and the group attributes are not
                                // read, so finding the Administrators SID anywhere in the token
                                // gives true.
                                if (Win32Lib.IsValidSid(sidAndAttributes.Sid) && Win32Lib.EqualSid(sidAndAttributes.Sid, pAdministratorsGroup))
                                {
                                    // Both the SID and the buffer are released here, and below for
                                    // a false result.
                                    Win32Lib.FreeSid(pAdministratorsGroup);
                                    // Free memory
                                    System.Runtime.InteropServices.Marshal.FreeHGlobal(pTokenGroupsBuffer);
                                    return true;
                                }
                                // The pointer moves to the next entry by the marshalled size of
                                // SID_AND_ATTRIBUTES; if that size is 16 bytes, entry 2 starts 32
                                // bytes past entry 0.
                                pSidAndAttributes = (IntPtr)(pSidAndAttributes.ToInt64() + System.Runtime.InteropServices.Marshal.SizeOf(typeof(SID_AND_ATTRIBUTES)));
                            }
                        }
                        Win32Lib.FreeSid(pAdministratorsGroup);
                    }
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(pTokenGroupsBuffer);
                }
                // This is reached when the built SID is invalid, the group query fails, or no
                // group matches.
                return false;
            }
        }

        private static bool CheckProcessShouldStart()
        {
            try
            {
                // The key is opened read-only, and a missing key comes back as null rather than as
                // an exception.
                RegistryKey regESet = Registry.LocalMachine.OpenSubKey(@"Software\alririo\Empowering Technology 3.0\Framework\Plugins\obdaNo", false);
                // A missing key means the suite has no settings, so the helper does not start.
                if (regESet != null)
                {
                    // Only the exact lowercase string "true" allows start here; values such as
                    // "True" or "1" fall through to the hotkey check.
                    if (regESet.GetValue("AutoLockState") != null)
                        if (regESet.GetValue("AutoLockState").ToString().Equals("true"))
                        {
                            regESet.Close();
                            return true;
                        }

                    // Any non-empty HotKeyValue string also allows start, even when auto-lock is
                    // off.
                    if (regESet.GetValue("HotKeyValue") != null)
                        if (regESet.GetValue("HotKeyValue").ToString().Length > 0)
                        {
                            regESet.Close();
                            return true;
                        }

                    // Reached when neither value allows start; the key is closed before false is
                    // returned.
                    regESet.Close();
                    return false;
                }
                else
                    return false;
            }
            catch
            {
                // Any read failure is treated as "set up", so the helper starts, as the form's
                // own check does.
                return true;
            }
        }

        public static Process RunningInstance()
        {
            try
            {
                int activeSessionId = WTSGetActiveConsoleSessionId();
                Process current = Process.GetCurrentProcess();
                // Matching by process name alone would also catch unrelated programs with the same
                // name, so the loop below narrows the list by process ID, session and executable
                // path.
                Process[] processes = Process.GetProcessesByName(current.ProcessName);
                foreach (Process process in processes)
                {
                    if (process.Id != current.Id)
                    {
                        if (process.SessionId == activeSessionId)
                        {
                            // Forward slashes in Location are turned into backslashes so the path
                            // can match MainModule.FileName; the ordinal comparison means a
                            // same-named executable in another folder does not count as a running
                            // copy.
                            if (Assembly.GetExecutingAssembly().Location.Replace("/", @"\") == process.MainModule.FileName)
                            {
                                return process;
                            }
                        }
                    }
                }
                return null;
            }
            catch
            {
                // Any failure, such as a process whose MainModule cannot be read, makes the whole
                // search return null, so Main starts a new form.
                return null;
            }
        }
    }
}
