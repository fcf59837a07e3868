/*
 * Declares P/Invoke entry points into Advapi32, user32, kernel32 and awcomm.dll, and keeps no
 * state of its own. The Advapi32 group reads token data and builds, checks, compares, converts and
 * frees SIDs. Callers own every native buffer or SID these calls return and must release it
 * themselves. Declarations with SetLastError = true let callers read the failure code through
 * Marshal.GetLastWin32Error right after a false return.
 */
using System;
using System.Text;
using static ellaVia.Enum;
using System.Runtime.InteropServices;
using NativeAPI = Framework.Utility.NativeAPI;
using static ellaVia.Struct;

namespace ellaVia
{
    class Win32Lib
    {
        #region API Define

        /// <summary>
        /// Callers usually call this once with a zero length to learn the needed size in
        /// ReturnLength, allocate that many bytes, and then call again; the class value decides the
        /// layout written into TokenInformation.
        /// </summary>
        [DllImport("Advapi32.dll", SetLastError = true)]
        public static extern bool GetTokenInformation(
                                                        IntPtr TokenHandle,
                                                        TOKEN_INFORMATION_CLASS TokenInformationClass,
                                                        IntPtr TokenInformation,
                                                        uint TokenInformationLength,
                                                        out uint ReturnLength
                                                    );

        /// <summary>
        /// Only the first nSubAuthorityCount of the eight sub-authority values go into the SID, and
        /// the pointer returned in pSid must later be passed to FreeSid.
        /// </summary>
        [DllImport("Advapi32.dll", SetLastError = true)]
        public static extern bool AllocateAndInitializeSid(
                                                            ref SID_IDENTIFIER_AUTHORITY pIdentifierAuthority,
                                                            byte nSubAuthorityCount,
                                                            int dwSubAuthority0,
                                                            int dwSubAuthority1,
                                                            int dwSubAuthority2,
                                                            int dwSubAuthority3,
                                                            int dwSubAuthority4,
                                                            int dwSubAuthority5,
                                                            int dwSubAuthority6,
                                                            int dwSubAuthority7,
                                                            out IntPtr pSid
                                                        );

        [DllImport("Advapi32.dll", SetLastError = true)]
        public static extern IntPtr FreeSid(IntPtr pSid);

        /// <summary>
        /// The string pointer returned in StringSid is allocated natively and must be freed with
        /// LocalFree after it has been read.
        /// </summary>
        [DllImport("Advapi32.dll", SetLastError = true)]
        public static extern bool ConvertSidToStringSid(IntPtr Sid, out IntPtr StringSid);

        [DllImport("Advapi32.dll", SetLastError = true)]
        public static extern bool EqualSid(IntPtr pSid1, IntPtr pSid2);

        [DllImport("Advapi32.dll", SetLastError = true)]
        public static extern bool IsValidSid(IntPtr pSid);

        [DllImport("awcomm.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int fnIsManaged();


        [DllImport("user32.dll")]
        public static extern uint RegisterWindowMessage(string lpString);

        /// <summary>
        /// MarshalAs LPStr sends the root path as an ANSI string, and the raw return value is read
        /// directly as a DevNotification.DriveType member.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern NativeAPI.DevNotification.DriveType GetDriveType([MarshalAs(UnmanagedType.LPStr)] string lpRootPathName);

        /// <summary>
        /// The StringBuilder's capacity must be at least ucchMax; the return value is the number of
        /// characters stored, and zero means failure.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern uint QueryDosDevice(string lpDeviceName, System.Text.StringBuilder lpTargetPath, int ucchMax);

        [DllImport("user32.dll", SetLastError = false)]
        public static extern uint MapVirtualKey(uint dwCode, uint dwType);

        #endregion
    }
}
