using System;
using System.Runtime.InteropServices;
using System.Text;
using Framework.Utility;

namespace obdaNoMenuPlugin
{
    /// <summary>
    /// Contains all the win32
    /// </summary>
    class Win32Lib
    {

        /// <summary>
        /// Find a window
        /// </summary>
        /// <param name="lpClassName">LPCTSTR lpClassName</param>
        /// <param name="lpWindowName">LPCTSTR lpWindowName</param>
        /// <returns></returns>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Send message to a window
        /// </summary>
        /// <param name="hWnd">HWND hWnd</param>
        /// <param name="msg">UINT uMsg</param>
        /// <param name="wParam">WPARAM wParam</param>
        /// <param name="lParam">LPARAM lParam</param>
        /// <returns></returns>
        [DllImport("User32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int PostMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);

        /// <summary>
        /// Fill TOKEN_GROUPS class
        /// </summary>
        /// <param name="TokenHandle">HANDLE TokenHandle</param>
        /// <param name="TokenInformationClass">TOKEN_INFORMATION_CLASS TokenInformationClass</param>
        /// <param name="TokenInformation">LPVOID TokenInformation, also call as IntPtr</param>
        /// <param name="TokenInformationLength">DWORD TokenInformationLength</param>
        /// <param name="ReturnLength">PDWORD ReturnLength</param>
        /// <returns></returns>
        [DllImport("Advapi32.dll", SetLastError = true)]
        public static extern bool GetTokenInformation(IntPtr TokenHandle, Enum.TOKEN_INFORMATION_CLASS TokenInformationClass, IntPtr TokenInformation, uint TokenInformationLength, out uint ReturnLength);

        /// <summary>
        /// Allocates and initializes a security identifier (SID) with up to eight subauthorities. A SID allocated by this function must be freed using the FreeSid function.
        /// </summary>
        /// <param name="pIdentifierAuthority">A reference to the value of a SID identifier authority to be used in the SID.</param>
        /// <param name="nSubAuthorityCount">Specifies the number of subauthorities placed in the array pointed to by the pSubAuthorities parameter. This parameter also specifies the value for the SubAuthorityCount member of the SID structure to be returned in the SID returned in the pSid parameter.</param>
        /// <param name="dwSubAuthority0">The first subauthority. The AllocateAndInitializeSid function copies this value to the first entry of the array pointed to by the SubAuthority member of the SID structure.</param>
        /// <param name="dwSubAuthority1">The second subauthority. The AllocateAndInitializeSid function copies this value to the second entry of the array pointed to by the SubAuthority member of the SID structure.</param>
        /// <param name="dwSubAuthority2">The third subauthority. The AllocateAndInitializeSid function copies this value to the third entry of the array pointed to by the SubAuthority member of the SID structure.</param>
        /// <param name="dwSubAuthority3">The fourth subauthority. The AllocateAndInitializeSid function copies this value to the fourth entry of the array pointed to by the SubAuthority member of the SID structure.</param>
        /// <param name="dwSubAuthority4">The fifth subauthority. The AllocateAndInitializeSid function copies this value to the fifth entry of the array pointed to by the SubAuthority member of the SID structure.</param>
        /// <param name="dwSubAuthority5">The sixth subauthority. The AllocateAndInitializeSid function copies this value to the sixth entry of the array pointed to by the SubAuthority member of the SID structure.</param>
        /// <param name="dwSubAuthority6">The seventh subauthority. The AllocateAndInitializeSid function copies this value to the seventh entry of the array pointed to by the SubAuthority member of the SID structure.</param>
        /// <param name="dwSubAuthority7">The eighth subauthority. The AllocateAndInitializeSid function copies this value to the eighth entry of the array pointed to by the SubAuthority member of the SID structure.</param>
        /// <param name="pSid">A pointer to a variable that receives a pointer to the allocated and initialized SID structure.</param>
        /// <returns>If the function succeeds, the function returns TRUE; otherwise, it returns FALSE.</returns>
        [DllImport("Advapi32.dll", SetLastError = true)]
        public static extern bool AllocateAndInitializeSid(ref Struct.SID_IDENTIFIER_AUTHORITY pIdentifierAuthority, byte nSubAuthorityCount, int dwSubAuthority0, int dwSubAuthority1, int dwSubAuthority2, int dwSubAuthority3, int dwSubAuthority4, int dwSubAuthority5, int dwSubAuthority6, int dwSubAuthority7, out IntPtr pSid);

        /// <summary>
        /// Frees a security identifier (SID) previously allocated by using the AllocateAndInitializeSid function.
        /// </summary>
        /// <param name="pSid">A pointer to the SID structure to be freed.</param>
        /// <returns>If the function succeeds, the function returns NULL. If the function fails, it returns the value of the pSid parameter. To get extended error information, call the GetLastError function.</returns>
        [DllImport("Advapi32.dll", SetLastError = true)]
        public static extern IntPtr FreeSid(IntPtr pSid);

        /// <summary>
        /// The ConvertSidToStringSid function converts a security identifier (SID) to a string format suitable for display, storage, or transmission.
        /// </summary>
        /// <param name="Sid">SID Sid, pointer to the SID to convert, SID contain SID_IDENTIFIER_AUTHORITY and SID_AND_ATTRIBUTES class</param>
        /// <param name="StringSid">LPTSTR *StringSid, receives a pointer to the null-terminated converted SID string, which the caller frees with LocalFree</param>
        /// <returns>1, if the function succeeds, and StringSid point to the string.</returns>
        [DllImport("Advapi32.dll", SetLastError = true)]
        public static extern bool ConvertSidToStringSid(IntPtr Sid, out IntPtr StringSid);

        /// <summary>
        /// The EqualSid function tests whether two security identifiers (SIDs) are equal.
        /// </summary>
        /// <param name="pSid1">SID *pSid1, a pointer to the first SID</param>
        /// <param name="pSid2">SID *pSid2, a pointer to the second SID.</param>
        /// <returns>1, if the function succeeds and the SIDs are equal</returns>
        [DllImport("Advapi32.dll", SetLastError = true)]
        public static extern bool EqualSid(IntPtr pSid1, IntPtr pSid2);

        /// <summary>
        /// The IsValidSid function validates a security identifier (SID) by verifying that the revision number is within a known range, and that the number of subauthorities is less than the maximum.
        /// </summary>
        /// <param name="pSid"> PSID pSid, a pointer to the SID structure to validate.</param>
        /// <returns>If the SID structure is valid, the return value is nonzero.</returns>
        [DllImport("Advapi32.dll", SetLastError = true)]
        public static extern bool IsValidSid(IntPtr pSid);

        /// <summary>
        /// Check whether current node is a managed client
        /// </summary>
        /// <returns></returns>
        [DllImport("awcomm.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int fnIsManaged();


        /// <summary>
        /// Returns the same message id for the same string in every process, so separate programs
        /// can agree on a custom message.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint RegisterWindowMessage(string lpString);

        /// <summary>
        /// The root path is marshalled as an ANSI string, for example "C:\\", and the result is
        /// read as the DriveType enum, whose values must match the native drive type codes.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern NativeAPI.DevNotification.DriveType GetDriveType([MarshalAs(UnmanagedType.LPStr)] string lpRootPathName);

        /// <summary>
        /// Writes the target path of a DOS device name such as "C:" into lpTargetPath; ucchMax must
        /// not exceed that buffer's capacity, and a return of zero means failure.
        /// </summary>
        [DllImport("kernel32.dll")]
        public extern static uint QueryDosDevice(string lpDeviceName, StringBuilder lpTargetPath, int ucchMax);


        /// <summary>
        /// dwType selects the kind of translation between virtual-key codes, scan codes and
        /// characters.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint MapVirtualKey(uint dwCode, uint dwType);
    }
}
